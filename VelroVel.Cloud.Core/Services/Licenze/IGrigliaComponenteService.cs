/*
 * Extends the GrigliaComponente service with applying a GrigliaComponenteObject personalization, a
 * reset that returns a sequence of long ids, and RemovePhisychalAsync driven by a number of days.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Licenze
{
    public interface IGrigliaComponenteService : IBaseAziendaService<GrigliaComponente>
    {
        Task PersonalizzaGrigliaAsync(GrigliaComponenteObject grigliaComponenteObject);

        Task<IEnumerable<long>> ResetGrigliaAsync(GrigliaComponenteResetObject grigliaComponenteResetObject);

        Task RemovePhisychalAsync(int days);
    }
}
