/*
 * Totals row with label, period, quantity and amounts with and without tax. None of its numbers
 * are nullable, so unset values read 0.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato.ResultTypeSqlFunction
{
    public class TotaleResultType
    {
        public string Tipo { get; set; }
        public string Label { get; set; }
        public int Periodo { get; set; }

        public decimal Quantita { get; set; }

        public decimal TotaleValoreConImposta { get; set; }

        public decimal TotaleValoreSenzaImposta { get; set; }
    }
}
