/*
 * Chart data split into three series sets: Acquisti, Vendite and Profitto. Each set holds lists of
 * nullable decimals for Imponibile, Ivato and Quantita.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeAcquistiMese
{
    public class WidgetVenditeAcquistiMeseMainChartDataDto
    {
        public WidgetVenditeAcquistiMeseMainChartDataSerie Acquisti { get; set; }
        public WidgetVenditeAcquistiMeseMainChartDataSerie Vendite { get; set; }
        public WidgetVenditeAcquistiMeseMainChartDataSerie Profitto { get; set; }

        public WidgetVenditeAcquistiMeseMainChartDataDto()
        {
            Acquisti = new WidgetVenditeAcquistiMeseMainChartDataSerie();
            Vendite = new WidgetVenditeAcquistiMeseMainChartDataSerie();
            Profitto = new WidgetVenditeAcquistiMeseMainChartDataSerie();
        }
    }

    public class WidgetVenditeAcquistiMeseMainChartDataSerie
    {
        /// <summary>
        /// Every list starts empty, so values can be appended straight away without null checks.
        /// </summary>
        public WidgetVenditeAcquistiMeseMainChartDataSerie()
        {
            Imponibile = new List<decimal?>();
            Ivato = new List<decimal?>();
            Quantita = new List<decimal?>();
        }

        /// <summary>
        /// Each list is exposed as ICollection but backed by the List made above, which keeps
        /// insertion order. Nullable entries allow a missing value.
        /// </summary>
        public ICollection<decimal?> Imponibile { get; set; }
        public ICollection<decimal?> Ivato { get; set; }
        public ICollection<decimal?> Quantita { get; set; }
    }
}
