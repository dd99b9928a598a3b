/*
 * Defines a service, built on IBaseService, that sends one NotificationObject per SendNotification
 * call.
 */
using VelroVel.Cloud.Core.Notifications;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services
{
    public interface ISignalRService : IBaseService
    {
        void SendNotification(NotificationObject notificationObject);
    }
}
