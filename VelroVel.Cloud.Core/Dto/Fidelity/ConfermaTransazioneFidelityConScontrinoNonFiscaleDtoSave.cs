/*
 * Extends the base confirmation input with a required ScontrinoNonFiscaleDtoSave document, which
 * carries a currency and detail rows.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Base;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class ConfermaTransazioneFidelityConScontrinoNonFiscaleDtoSave : BaseConfermaTransazioneFidelityDtoSave
    {
        [Required]
        public DocumentoSaldoFidelityDtoSave ScontrinoNonFiscaleDtoSave { get; set; }
    }
}
