/*
 * Write shape of a Utente-to-AziendaAppartenenza link; both ids are non-nullable, so unset ones
 * arrive as 0.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.UtenteAzienda
{
    public class UtenteAziendaDtoSave : BaseEntityDtoSave
    {
        public long AziendaAppartenenzaId { get; set; }
        public long UtenteId { get; set; }
        public bool IsPredefinito { get; set; }
    }
}
