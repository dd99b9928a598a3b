/*
 * Two request shapes for report data. One picks the report by numeric QueryId, the other by
 * CodiceStatistica. Both carry filter values, optional paging and companies as a single
 * AziendaIdCsv string.
 */
using VelroVel.Cloud.Core.Dto.Statistiche.Widget;
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    public class ReportQueryDataInput
    {
        public long QueryId { get; set; }
        public List<WidgetQueryParametro> ValoriWhere { get; set; }
        /// <summary>
        /// Page and PageSize are nullable, so a request may leave paging unset.
        /// </summary>
        public int? Page { get; set; }
        public int? PageSize { get; set; }
        public string AziendaIdCsv { get; set; }
    }

    /// <summary>
    /// TIPO CLASSE = COMPOSITE
    /// </summary>
    public class ReportDataInput
    {
        public string CodiceStatistica { get; set; }
        public List<WidgetQueryParametro> ValoriWhere { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
        public string AziendaIdCsv { get; set; }
    }
}
