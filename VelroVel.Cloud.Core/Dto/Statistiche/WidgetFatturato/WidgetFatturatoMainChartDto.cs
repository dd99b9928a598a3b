/*
 * Nested chart data with five views: Annuale, Mensile, Settimanale, Andamentale and Giornaliero.
 * Each view holds a title, axis labels and data split into Imponibile and Ivato. Each of those
 * holds a list of named series of nullable decimals. The constructors build the tree down to empty
 * Serie lists, so code can add series without null checks. Titolo, Labels and each series' Name
 * and Data start null.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato
{
    public class WidgetFatturatoMainChartDto
    {
        public WidgetFatturatoMainChartDto()
        {
            Annuale = new WidgetFatturatoMainChartValoreDto();
            Mensile = new WidgetFatturatoMainChartValoreDto();
            Settimanale = new WidgetFatturatoMainChartValoreDto();
            Andamentale = new WidgetFatturatoMainChartValoreDto();
            Giornaliero = new WidgetFatturatoMainChartValoreDto();
        }

        public WidgetFatturatoMainChartValoreDto Annuale { get; set; }
        public WidgetFatturatoMainChartValoreDto Mensile { get; set; }
        public WidgetFatturatoMainChartValoreDto Settimanale { get; set; }
        public WidgetFatturatoMainChartValoreDto Andamentale { get; set; }
        public WidgetFatturatoMainChartValoreDto Giornaliero { get; set; }
    }

    public class WidgetFatturatoMainChartValoreDataDto
    {
        public WidgetFatturatoMainChartValoreDataValoreDto Imponibile { get; set; }
        public WidgetFatturatoMainChartValoreDataValoreDto Ivato { get; set; }

        public WidgetFatturatoMainChartValoreDataDto()
        {
            Imponibile = new WidgetFatturatoMainChartValoreDataValoreDto();
            Ivato = new WidgetFatturatoMainChartValoreDataValoreDto();
        }
    }

    public class WidgetFatturatoMainChartValoreDataValoreDto
    {
        public WidgetFatturatoMainChartValoreDataValoreDto()
        {
            // Serie starts as an empty List, so adding series needs no null check.
            Serie = new List<WidgetFatturatoMainChartValoreDataValoreSerieDto>();
        }

        public ICollection<WidgetFatturatoMainChartValoreDataValoreSerieDto> Serie { get; set; }
    }

    public class WidgetFatturatoMainChartValoreDataValoreSerieDto
    {
        public string Name { get; set; }
        /// <summary>
        /// Entries are nullable decimals, so a single point in a series can be null rather than 0.
        /// </summary>
        public List<decimal?> Data { get; set; }
    }

    public class WidgetFatturatoMainChartValoreDto
    {
        public WidgetFatturatoMainChartValoreDto()
        {
            Data = new WidgetFatturatoMainChartValoreDataDto();
        }

        public string Titolo { get; set; }
        public string[] Labels { get; set; }
        public WidgetFatturatoMainChartValoreDataDto Data { get; set; }
    }
}
