/*
 * Records one user's copy of a notification: a required notification key, a string key to the
 * identity user and a flag for whether that user has read it.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Notifiche
{
    public class NotificaAspNetUsers: BaseAziendaCodiceEntity
    {
        public virtual Notifica Notifica { get; set; }
        public long NotificaId { get; set; }

        public virtual AspNetUsers AspNetUsers { get; set; }
        public string AspNetUsersId { get; set; }

        public bool IsNotificaLetta { get; set; }
        
    }
}
