/*
 * Extends IBaseAziendaService for ConteggioPersone with a parameterless provider import, a bool
 * connection check and an import from an ImportConteggioPersoneInputObject; both imports return a
 * string.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object.ConteggioPersone;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IConteggioPersoneService : IBaseAziendaService<ConteggioPersone>
    {
        Task<string> ImportaDaProviderConteggioPersoneAsync();
        Task<bool> VerificaConnessioneProviderConteggioPersoneAsync();
        Task<string> ImportConteggioPersoneAsync(ImportConteggioPersoneInputObject importConteggioPersoneInputObject);
    }
}
