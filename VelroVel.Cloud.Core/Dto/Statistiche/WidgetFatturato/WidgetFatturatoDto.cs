/*
 * Root object of the WidgetFatturato widget, grouping title, subtitle, range, totals, info, main
 * chart and dates. With no constructor, every part is null until set.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato
{
    public class WidgetFatturatoDto
    {
        public string Id { get; set; }
        public WidgetFatturatoTitoloDto Titolo { get; set; }
        public WidgetFatturatoSottotitoloDto Sottotitolo { get; set; }
        public WidgetFatturatoRangeDto Range { get; set; }
        public WidgetFatturatoTotalizzatoreDto Totalizzatore { get; set; }
        public WidgetFatturatoInfoDto Info { get; set; }
        public WidgetFatturatoMainChartDto MainChart { get; set; }

        public DateTime DataInizio { get; set; }
        public DateTime DataFine { get; set; }
    }
}
