/*
 * Read shape of a Utente-to-GruppoAbilitativo link: the two ids of UtenteGruppoAbilitativoDtoSave
 * plus the group's code, description and type description, and the user's name.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.UtenteGruppoAbilitativo
{
    public class UtenteGruppoAbilitativoDto : BaseAziendaEntityDto
    {
        public string GruppoAbilitativoCodice { get; set; }
        public string GruppoAbilitativoDescrizione { get; set; }
        public string GruppoAbilitativoTypeDescrizione { get; set; }
        public string UtenteAspNetUsersUserName { get; set; }
        public long UtenteId { get; set; }
        public long GruppoAbilitativoId { get; set; }
    }
}
