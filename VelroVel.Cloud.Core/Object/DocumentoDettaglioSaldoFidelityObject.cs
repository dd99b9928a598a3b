/*
 * Document line for a fidelity balance: optional product id, line total with discount and tax,
 * quantity, and an exclusion flag.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class DocumentoDettaglioSaldoFidelityObject
    {
        public long? ProdottoId { get; set; }

        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }

        public decimal Quantita { get; set; }
        public bool IsEscludiDaConteggioFidelity { get; set; }
    }
}
