/*
 * Parameter of a Query, with a NomeParametro, a SqlDbType and a Posizione for ordering. It owns
 * filter definitions that describe how its value is entered. The constructor starts that set as an
 * empty HashSet.
 */
using System.Collections.Generic;
using System.Data;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.Query;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Query
{
    public class QueryParametro : BaseAziendaCodiceEntity
    {
        public QueryParametro()
        {
            QueryParametroFiltri = new HashSet<QueryParametroFiltro>();
        }
        
        public virtual ICollection<QueryParametroFiltro> QueryParametroFiltri { get; set; }
        
        public virtual Query Query { get; set; }
        public long QueryId { get; set; }
        
        public int Posizione { get; set; }
        
        /// <summary>
        /// Uses the System.Data SqlDbType enum to describe the parameter's database type.
        /// </summary>
        public SqlDbType SqlDbType { get; set; }
        public string NomeParametro { get; set; }
    }
}
