/*
 * Extends the Notifica service with inserting user notifications from a Notifica entity and
 * sending a user notification that returns an output object.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Notifiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Notifiche
{
    public interface INotificaService : IBaseAziendaService<Entities.Notifiche.Notifica>
    {
        Task InserisciNotificheUtente(Notifica entity);

        Task<InviaNotificaUtenteObjectOutput> InviaNotificaUtenteAsync(InviaNotificaUtenteObjectInput inviaNotificaUtenteObjectInput);
    }
}
