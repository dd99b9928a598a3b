/*
 * Extends the base confirmation input with a required RicevutaDtoSave document, which carries a
 * currency and detail rows.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Base;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class ConfermaTransazioneFidelityConRicevutaDtoSave : BaseConfermaTransazioneFidelityDtoSave
    {
        [Required]
        public DocumentoSaldoFidelityDtoSave RicevutaDtoSave { get; set; }
    }
}
