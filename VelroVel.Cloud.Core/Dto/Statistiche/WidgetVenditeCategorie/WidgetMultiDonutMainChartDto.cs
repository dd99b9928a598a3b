/*
 * Donut chart data with five views. Each view holds a title, labels and a list of named series.
 * Each series holds rows of category, quantity, percentage and amounts with and without tax. The
 * constructors create the views, the Series lists and each series' Datas list, so rows can be
 * added at once. Titolo, Labels and Name start null.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeCategorie
{
    public class WidgetMultiDonutMainChartDto
    {
        public WidgetMultiDonutMainChartDto()
        {
            Annuale = new WidgetMultiDonutMainChartValoreDto();
            Mensile = new WidgetMultiDonutMainChartValoreDto();
            Settimanale = new WidgetMultiDonutMainChartValoreDto();
            Andamentale = new WidgetMultiDonutMainChartValoreDto();
            Giornaliero = new WidgetMultiDonutMainChartValoreDto();
        }

        public WidgetMultiDonutMainChartValoreDto Annuale { get; set; }
        public WidgetMultiDonutMainChartValoreDto Mensile { get; set; }
        public WidgetMultiDonutMainChartValoreDto Settimanale { get; set; }
        public WidgetMultiDonutMainChartValoreDto Andamentale { get; set; }
        public WidgetMultiDonutMainChartValoreDto Giornaliero { get; set; }
    }

    public class WidgetMultiDonutMainChartValoreDataDto
    {
        /// <summary>
        /// Same names and nullable types as the matching fields of DataResultType, so a result row
        /// maps field by field.
        /// </summary>
        public string Categoria { get; set; }
        public decimal? Quantita { get; set; }
        public decimal? Percentuale { get; set; }
        public decimal? TotaleValoreConImposta { get; set; }
        public decimal? TotaleValoreSenzaImposta { get; set; }
    }

    public class WidgetMultiDonutMainChartValoreDto
    {
        public WidgetMultiDonutMainChartValoreDto()
        {
            Series = new List<WidgetMultiDonutMainChartValoreSerieDto>();
        }

        public string Titolo { get; set; }
        public string[] Labels { get; set; }
        public ICollection<WidgetMultiDonutMainChartValoreSerieDto> Series { get; set; }
    }

    public class WidgetMultiDonutMainChartValoreSerieDto
    {
        public WidgetMultiDonutMainChartValoreSerieDto()
        {
            // Datas starts as an empty List, ready for rows.
            Datas = new List<WidgetMultiDonutMainChartValoreDataDto>();
        }

        public string Name { get; set; }
        public ICollection<WidgetMultiDonutMainChartValoreDataDto> Datas { get; set; }
    }
}
