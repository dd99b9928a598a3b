/*
 * Extends IBaseAziendaService for DistintaBase with reads by article or product id and writes of a
 * recipe, under two overloads.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IDistintaBaseService : IBaseAziendaService<DistintaBase>
    {
        Task<bool> AddUpdateDeleteRicettaAsync(DistintaBaseObject distintaBaseObject);
        /// <summary>
        /// This overload takes a change-tracking object and returns a list of ids instead of a
        /// bool.
        /// </summary>
        Task<List<long>> AddUpdateDeleteRicettaAsync(DistintaBaseChangeTrackingObject distintaBaseObject);
        Task<DistintaBaseObject> GetRicettaAsync(long articoloId);
        Task<List<DistintaBase>> GetDistinteBasiAsync(long articoloId);
        Task<DistintaBase> GetDistintaBaseAsync(long prodottoId);
        /// <summary>
        /// clonedDistinteBase defaults to null and livello to 0, so a caller may pass just the
        /// article id.
        /// </summary>
        Task<List<ClonedDistintaBaseObject>> GetDistintaBaseFlatAsync(long articoloId, List<ClonedDistintaBaseObject> clonedDistinteBase = null, int livello = 0);
        Task<long?> AddTestataDistintaBaseAsync(long articoloId);
    }
}
