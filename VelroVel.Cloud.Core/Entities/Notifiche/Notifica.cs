/*
 * Defines a notification with a title, notes, a type, an active flag, an optional Azienda target
 * by key and a target user name.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Notifiche
{
    public class Notifica : BaseAziendaAnagraficaEntity
    {
        public string Titolo { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Defaults to Info, so a new notification is informational unless set otherwise.
        /// </summary>
        public NotificationObjectType NotificationObjectType { get; set; } = NotificationObjectType.Info;

        public virtual Azienda AziendaNotifica { get; set; }
        public long? AziendaNotificaId { get; set; }

        public string UserNameNotifica { get; set; }

        public bool IsAttivo { get; set; }



    }
}
