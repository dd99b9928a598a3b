/*
 * Adds one call that marks notifications as read for the AspNetUsers id string it receives.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Notifiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Notifiche
{
    public interface INotificaAspNetUsersService : IBaseAziendaService<NotificaAspNetUsers>
    {
        Task SegnaNotificheComeLetteAsync(string aspNetUserId);
    }
}
