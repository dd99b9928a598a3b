using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Notifications
{
    /// <summary>
    /// Oggetto di utility di notifica in cui passare le informazioni da mostrare all'utente
    /// </summary>
    public class SimpleNotificationObject
    {
        /// <summary>
        /// Defaults to Info, so a notification created without a type is informational.
        /// </summary>
        public FwkEnumeratori.NotificationObjectType Tipo { get; set; } = FwkEnumeratori.NotificationObjectType.Info;
        public string Titolo { get; set; }
        public string Messaggio { get; set; }

        /// <summary>
        /// Company and user name identify who receives the notification; both may be left unset.
        /// </summary>
        public Nullable<long> AziendaIdNotifica { get; set; }
        public string UserNameNotifica { get; set; }
    }
}
