/*
 * Carries a stored query to readers: its SQL, result, chart and query types, an optional
 * drill-down link shown by code and description, and its parameter and column children.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    /// <summary>
    /// Read shape of a query. The *Descrizione fields carry display text for the linked values.
    /// </summary>
    public class QueryDto : BaseAziendaEntityDto
    {
        public QueryDto()
        {
            // Both child sets start empty rather than null, so callers can enumerate them or add
            // to them without a null check.
            QueryParametriDto = new HashSet<QueryParametroDto>();
            QueryColonneDto = new HashSet<QueryColonnaDto>();
        }

        public string QueryResultTypeDescrizione { get; set; }
        public string ChartTypeDescrizione { get; set; }
        public string QueryDrillDownCodice { get; set; }
        public string QueryDrillDownDescrizione { get; set; }
        public virtual ICollection<QueryParametroDto> QueryParametriDto { get; set; }
        public virtual ICollection<QueryColonnaDto> QueryColonneDto { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string QuerySql { get; set; }
        public string Etichetta { get; set; }
        public QueryResultType QueryResultType { get; set; }
        public ChartType ChartType { get; set; }
        /// <summary>
        /// Nullable, as in QueryDtoSave, while the drill-down code and description above are
        /// separate text fields used only for display.
        /// </summary>
        public long? QueryDrillDownId { get; set; }
        public QueryType QueryType { get; set; }
    }
}
