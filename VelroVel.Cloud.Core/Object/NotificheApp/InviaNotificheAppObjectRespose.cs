/*
 * Outcome of one app notification send: a sent flag and the history code as a string.
 */
namespace VelroVel.Cloud.Core.Object.NotificheApp
{
    public class InviaNotificheAppObjectRespose
    {
        #region >> [REGION PROPRIETA']

        public bool IsInviato { get; set; }
        public string StoricoNotificheAppCodice { get; set; }

        #endregion
    }
}
