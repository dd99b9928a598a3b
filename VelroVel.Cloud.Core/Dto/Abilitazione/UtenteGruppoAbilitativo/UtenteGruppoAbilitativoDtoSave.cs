/*
 * Write shape of a Utente-to-GruppoAbilitativo link, carrying only the two ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.UtenteGruppoAbilitativo
{
    public class UtenteGruppoAbilitativoDtoSave : BaseEntityDtoSave
    {
        public long UtenteId { get; set; }
        public long GruppoAbilitativoId { get; set; }
    }
}
