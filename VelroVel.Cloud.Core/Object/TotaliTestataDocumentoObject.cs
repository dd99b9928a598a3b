/*
 * Six non-nullable decimal totals, so each reads 0 when unset; nothing here computes
 * TotaleDocumento from the others.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class TotaliTestataDocumentoObject
    {
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImpostaSplitPayment { get; set; }
    }
}
