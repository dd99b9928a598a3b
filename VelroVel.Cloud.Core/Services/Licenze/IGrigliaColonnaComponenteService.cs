/*
 * Adds RemovePhisychalAsync, taking an int count of days, to the GrigliaColonnaComponente service;
 * IGrigliaComponenteService declares the same method.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Licenze
{
    public interface IGrigliaColonnaComponenteService : IBaseAziendaService<GrigliaColonnaComponente>
    {
        Task RemovePhisychalAsync(int days);
    }
}
