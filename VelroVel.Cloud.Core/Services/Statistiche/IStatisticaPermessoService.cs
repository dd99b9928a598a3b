using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Statistiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Statistiche
{
    /// <summary>
    /// Service wrapper per la tabella di permessi per utenti
    /// </summary>
    public interface IStatisticaPermessoService : IBaseAziendaCodiceEntityService<StatisticaPermesso>
    {
        /// <summary>
        /// Returns the ids of the given statistics that are enabled.
        /// </summary>
        Task<List<long>> GetStatisticheAbilitateAsync(List<long> statisticheIds);
    }
}
