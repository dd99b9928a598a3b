/*
 * Mirrors IGrigliaComponenteService for form components: personalize from a
 * GrigliaFormComponenteObject and reset returning long ids, but with no RemovePhisychalAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Licenze
{
    public interface IGrigliaFormComponenteService : IBaseAziendaService<GrigliaFormComponente>
    {
        Task PersonalizzaFormAsync(GrigliaFormComponenteObject grigliaFormComponenteObject);

        Task<IEnumerable<long>> ResetFormAsync(GrigliaFormComponenteResetObject grigliaFormComponenteResetObject);
    }
}
