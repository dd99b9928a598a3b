/*
 * Declares a RegolaPrezzo service that takes one input object and asynchronously returns one
 * output object, both from the RegolaPrezzo DTO namespace.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Dto.Objects.RegolaPrezzo;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IRegolaPrezzoService : IBaseAziendaService<RegolaPrezzo>
    {
        Task<OutputGetRegolaPrezzoObject> GetRegolaPrezzoAsync(InputGetRegolaPrezzoObject inputGetRegolaPrezzoObject);
    }
}
