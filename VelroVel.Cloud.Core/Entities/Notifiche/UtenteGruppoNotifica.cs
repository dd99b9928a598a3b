/*
 * Joins a Utente to a notification group through two required long keys; each row is one
 * membership.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Notifiche
{
    public class UtenteGruppoNotifica: BaseAziendaEntity
    {
        public virtual Utente Utente { get; set; }
        public long UtenteId { get; set; }

        public virtual GruppoNotifica GruppoNotifica { get; set; }
        public long GruppoNotificaId { get; set; }

    }
}
