/*
 * Widget totals compared between a Current and a Past set. Each set has a label and four detail
 * blocks: Imponibile, Ivato, Quantita and Percentuale. Each block holds one decimal per view.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato
{
    public class WidgetFatturatoTotalizzatoreDto
    {
        /// <summary>
        /// Current and Past have no initializer and stay null until set, unlike the blocks inside
        /// each set.
        /// </summary>
        public WidgetFatturatoTotalizzatoreValoreDto Current { get; set; }
        public WidgetFatturatoTotalizzatoreValoreDto Past { get; set; }
    }

    public class WidgetFatturatoTotalizzatoreValoreDettaglioDto
    {
        /// <summary>
        /// These are non-nullable decimals, so a view with no total reads 0.
        /// </summary>
        public decimal Annuale { get; set; }
        public decimal Mensile { get; set; }
        public decimal Settimanale { get; set; }
        public decimal Andamentale { get; set; }
        public decimal Giornaliero { get; set; }
    }

    public class WidgetFatturatoTotalizzatoreValoreDto
    {
        public WidgetFatturatoTotalizzatoreValoreDto()
        {
            Imponibile = new WidgetFatturatoTotalizzatoreValoreDettaglioDto();
            Ivato = new WidgetFatturatoTotalizzatoreValoreDettaglioDto();
            Quantita = new WidgetFatturatoTotalizzatoreValoreDettaglioDto();
            Percentuale = new WidgetFatturatoTotalizzatoreValoreDettaglioDto();
        }

        public string Label { get; set; }
        public WidgetFatturatoTotalizzatoreValoreDettaglioDto Imponibile { get; set; }
        public WidgetFatturatoTotalizzatoreValoreDettaglioDto Ivato { get; set; }
        public WidgetFatturatoTotalizzatoreValoreDettaglioDto Quantita { get; set; }
        public WidgetFatturatoTotalizzatoreValoreDettaglioDto Percentuale { get; set; }
    }
}
