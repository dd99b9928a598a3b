/*
 * Save payload for a whole statistics query. It holds the SQL text, label, result, chart and query
 * types, and an optional drill-down id. The parameter and column save payloads travel with it.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryDtoSave : BaseEntityDtoSave
    {
        public QueryDtoSave()
        {
            // Both child collections start as empty HashSets, so callers can add parameters and
            // columns without a null check.
            QueryParametriDtoSave = new HashSet<QueryParametroDtoSave>();
            QueryColonneDtoSave = new HashSet<QueryColonnaDtoSave>();
        }

        public virtual ICollection<QueryParametroDtoSave> QueryParametriDtoSave { get; set; }
        public virtual ICollection<QueryColonnaDtoSave> QueryColonneDtoSave { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string QuerySql { get; set; }
        public string Etichetta { get; set; }
        public QueryResultType QueryResultType { get; set; }
        /// <summary>
        /// ChartType is NoChart unless the caller sets another value.
        /// </summary>
        public ChartType ChartType { get; set; } = ChartType.NoChart;
        public long? QueryDrillDownId { get; set; }
        public QueryType QueryType { get; set; }
    }
}
