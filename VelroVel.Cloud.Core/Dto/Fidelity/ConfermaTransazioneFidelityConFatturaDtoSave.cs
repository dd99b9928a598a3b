/*
 * Extends the base confirmation input with a required FatturaDtoSave document, which carries a
 * currency and detail rows.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Base;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class ConfermaTransazioneFidelityConFatturaDtoSave : BaseConfermaTransazioneFidelityDtoSave
    {
        [Required]
        public DocumentoSaldoFidelityDtoSave FatturaDtoSave { get; set; }
    }
}
