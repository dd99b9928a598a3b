/*
 * Extends the base confirmation input with a required ScontrinoDtoSave document, which carries a
 * currency and detail rows.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Base;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class ConfermaTransazioneFidelityConScontrinoDtoSave : BaseConfermaTransazioneFidelityDtoSave
    {
        [Required]
        public DocumentoSaldoFidelityDtoSave ScontrinoDtoSave { get; set; }
    }
}
