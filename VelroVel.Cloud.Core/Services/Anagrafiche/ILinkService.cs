/*
 * Extends IBaseAziendaService for Link with one async lookup from a codice string to a URL string.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface ILinkService : IBaseAziendaService<Link>
    {
        Task<string> GetUrlThroughShallowCacheAsync(string codice);
    }
}
