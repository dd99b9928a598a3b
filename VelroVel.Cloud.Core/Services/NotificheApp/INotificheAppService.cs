/*
 * Offers InviaAsync with the same types as IBaseNotificheAppService, as a separate interface that
 * does not inherit it.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.NotificheApp;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.NotificheApp
{
    public interface INotificheAppService: IBaseService
    {
        Task<InviaNotificheAppObjectRespose> InviaAsync(InviaNotificheAppObject inviaNotificheAppObject);
    }
}
