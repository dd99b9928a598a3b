/*
 * Declares the base contract for sending an app notification: an InviaNotificheAppObject goes in
 * and an InviaNotificheAppObjectRespose comes back asynchronously.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.NotificheApp;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.NotificheApp
{
    public interface IBaseNotificheAppService : IBaseService
    {
        /// <summary>
        /// Invio notifica app
        /// </summary>
        /// <param name="inviaNotificheAppObject"></param>
        /// <returns></returns>
        Task<InviaNotificheAppObjectRespose> InviaNotificheAppAsync(InviaNotificheAppObject inviaNotificheAppObject);
    }
}
