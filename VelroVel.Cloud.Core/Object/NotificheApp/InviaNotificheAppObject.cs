/*
 * Request for an app notification. It holds an optional Guid history code, a message, two external
 * customer ids and a NotificaType.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.NotificheApp
{
    public class InviaNotificheAppObject
    {
        #region >> [REGION PROPRIETA']

        public Guid? StoricoNotificheAppCodice { get; set; }
        public string Messaggio { get; set; }
        public string ExternalCustomerId { get; set; }
        public string ExternalCustomer2Id { get; set; }
        public NotificaType NotificaType { get; set; }

        /// <summary>
        /// The title defaults to "Notifica" whenever a caller does not set it.
        /// </summary>
        public string Titolo { get; set; } = "Notifica";

        #endregion
    }
}
