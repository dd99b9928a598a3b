/*
 * Root object of the multi-donut widget with id, title, dates, range texts and main chart. The
 * constructor creates Range and MainChart, so both start non-null.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeCategorie
{
    public class WidgetMultiDonutDto
    {
        public string Id { get; set; }
        public string Titolo { get; set; }
        public WidgetMultiDonutRangeDto Range { get; set; }
        public WidgetMultiDonutMainChartDto MainChart { get; set; }

        public WidgetMultiDonutDto()
        {
            Range = new WidgetMultiDonutRangeDto();
            MainChart = new WidgetMultiDonutMainChartDto();
        }

        public DateTime DataInizio { get; set; }
        public DateTime DataFine { get; set; }
    }
}
