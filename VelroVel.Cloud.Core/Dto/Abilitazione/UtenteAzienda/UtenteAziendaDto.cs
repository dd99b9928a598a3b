/*
 * Read shape of a link between a Utente and an AziendaAppartenenza. It adds the user name and
 * display strings for the AziendaAppartenenza to the ids and IsPredefinito flag of
 * UtenteAziendaDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.UtenteAzienda
{
    public class UtenteAziendaDto : BaseAziendaEntityDto
    {
        public string UtenteAspNetUsersUserName { get; set; }
        public string AziendaAppartenenzaCodice { get; set; }
        public string AziendaAppartenenzaDescrizione { get; set; }
        public string AziendaAppartenenzaAziendaTypeDescrizione { get; set; }
        public string UtenteSoggettoDescrizione { get; set; }
        public long AziendaAppartenenzaId { get; set; }
        public long UtenteId { get; set; }
        public bool IsPredefinito { get; set; }
    }
}
