/*
 * Root object of the WidgetVenditeAcquistiMese widget, holding id, dates, title and main chart.
 * The constructor creates title and main chart, so neither is null on a new instance.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeAcquistiMese
{
    public class WidgetVenditeAcquistiMeseDto
    {
        public string Id { get; set; }
        public WidgetVenditeAcquistiMeseTitoloDto Titolo { get; set; }
        public WidgetVenditeAcquistiMeseMainChartDto MainChart { get; set; }

        public DateTime DataInizio { get; set; }
        public DateTime DataFine { get; set; }

        public WidgetVenditeAcquistiMeseDto()
        {
            Titolo = new WidgetVenditeAcquistiMeseTitoloDto();
            MainChart = new WidgetVenditeAcquistiMeseMainChartDto();
        }
    }
}
