using System.Collections.Generic;

namespace VelroVel.Cloud.Porting.Services.Config
{
    /// <summary>
    /// Le query di AllTablesSql per ogni alias: CloudBulkInsert scrive sul database cloud, DueQueryUpdate aggiorna
    /// poi il database DUE.
    /// </summary>
    public class QueryConfig
    {
        public QueryPorting QueryPorting { get; set; } = new QueryPorting();
    }

    public class QueryPorting
    {
        public List<Query> Queries { get; set; } = new List<Query>();
    }

    public class Query
    {
        public string Alias { get; set; }
        public string CloudBulkInsert { get; set; }
        public IEnumerable<string> DueQueryUpdate { get; set; }
    }
}
