/*
 * Declares a Tag service that takes a QueryObject and returns Soggetto ids as a list of long, not
 * Tag entities.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface ITagService : IBaseAziendaService<Tag>
    {
        Task<List<long>> GetSoggettoByTagAsync(QueryObject queryObject);
    }
}
