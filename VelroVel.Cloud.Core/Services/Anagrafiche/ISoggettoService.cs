/*
 * Declares a Soggetto service with three synchronous consent checks, each taking a Soggetto and a
 * flag that defaults to true. It also has one asynchronous customer insert-or-update that returns
 * a result object.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface ISoggettoService : IBaseAziendaService<Soggetto>
    {
        bool HasConsensoEmail(Soggetto soggetto, bool isConsensoEmail = true);
        bool HasConsensoSms(Soggetto soggetto, bool isConsensoSms = true);
        bool HasConsensoNotifiche(Soggetto soggetto, bool isConsensoNotifiche = true);
        Task<InsertOrUpdateClienteReturnObject> InsertOrUpdateClienteAsync(InsertOrUpdateClienteObject inputObject);
    }
}
