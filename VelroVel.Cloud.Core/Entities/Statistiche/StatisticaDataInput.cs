/*
 * Request to run a Statistica chosen by CodiceStatistica, with WidgetQueryParametro values,
 * optional paging and the company ids held in one AziendaIdCsv string.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Statistiche.Widget;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    public class StatisticaDataInput
    {
        public string CodiceStatistica { get; set; }
        public List<WidgetQueryParametro> ValoriWhere { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
        public string AziendaIdCsv { get; set; }
    }
}
