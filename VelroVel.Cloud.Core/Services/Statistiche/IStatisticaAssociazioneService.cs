using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Statistiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Statistiche
{
    /// <summary>
    /// Service wrapper per la tabella di associazioni fra statistiche e (ruoli OR utenti)
    /// </summary>
    public interface IStatisticaAssociazioneService : IBaseAziendaCodiceEntityService<StatisticaAssociazione>
    {
        /// <summary>
        /// Returns the statistics enabled for the roles or users described by the input object.
        /// </summary>
        Task<List<StatisticaAbilitataOutputObject>> GetStatisticheAbilitateAsync(StatisticaAbilitataInputObject statisticaAbilitataInputObject);
    }
}
