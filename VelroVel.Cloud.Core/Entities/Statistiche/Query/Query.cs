/*
 * Stored query definition holding the SQL text, a label, result and chart types, and a QueryType,
 * plus its child parameters and columns. It may point to another Query as its drill-down target.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Query
{
    public class Query : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Both child collections start as empty lists, so a new Query can take children without a
        /// null check.
        /// </summary>
        public Query()
        {
            QueryParametri = new List<QueryParametro>();
            QueryColonne = new List<QueryColonna>();
        }

        public virtual ICollection<QueryParametro> QueryParametri { get; set; }
        public virtual ICollection<QueryColonna> QueryColonne { get; set; }
        
        public string QuerySql { get; set; }
        public string Etichetta { get; set; }
        
        public QueryResultType QueryResultType { get; set; }
        public ChartType ChartType { get; set; }

        /// <summary>
        /// Self-reference; a null QueryDrillDownId means no drill-down target.
        /// </summary>
        public virtual Query QueryDrillDown { get; set; }
        public long? QueryDrillDownId { get; set; }
        
        public QueryType QueryType { get; set; }
    }
}
