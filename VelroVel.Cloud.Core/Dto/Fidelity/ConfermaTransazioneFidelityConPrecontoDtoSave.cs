/*
 * Extends the base confirmation input with a required PrecontoDtoSave document, which carries a
 * currency and detail rows.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Base;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class ConfermaTransazioneFidelityConPrecontoDtoSave : BaseConfermaTransazioneFidelityDtoSave
    {
        [Required]
        public DocumentoSaldoFidelityDtoSave PrecontoDtoSave { get; set; }
    }
}
