/*
 * Declares a Reparto service whose one query method takes a QueryObject and returns a list of long
 * ids rather than entities.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IRepartoService : IBaseAziendaService<Reparto>
    {
        Task<List<long>> GetRepartoPathByDescrizioneAsync(QueryObject queryObject);
    }
}
