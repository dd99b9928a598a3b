/*
 * One document row for the fidelity tally: an optional product, the discounted and taxed line
 * total, the quantity and an IsEscludiDaConteggioFidelity flag.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class DocumentoDettaglioSaldoFidelityDtoSave
    {
        public Nullable<long> ProdottoId { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal Quantita { get; set; }
        public bool IsEscludiDaConteggioFidelity { get; set; }
    }
}
