using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.MiniComanda;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.MiniComanda
{
    /// <summary>
    /// Mini-order (mini comanda) service that schedules background jobs.
    /// </summary>
    public interface IMiniComandaService : IBaseAziendaService<Entities.MiniComanda.MiniComanda>
    {
        /// <summary>
        /// Pianifica le attività relative ad una mini comanda
        /// </summary>
        /// <param name="entityNew"></param>
        /// <param name="entityOld"></param>
        /// <returns></returns>
        Task<List<HangfireJobObject>> PianificaAttivitaAsync(Entities.MiniComanda.MiniComanda entityNew, Entities.MiniComanda.MiniComanda entityOld);
    }
}
