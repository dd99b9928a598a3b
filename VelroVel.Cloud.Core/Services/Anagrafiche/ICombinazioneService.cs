/*
 * Extends IBaseAziendaService for Combinazione with operations on lists of variant-product ids.
 * These cover building a CombinationsObject, two bool-returning add methods, finding a combination
 * among detail rows, and composite descriptions.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface ICombinazioneService : IBaseAziendaService<Combinazione>
    {
        Task<CombinationsObject> BuildCombinationsAsync(ICollection<long> variantiProdottiId);
        /// <summary>
        /// livello is optional and defaults to null, while livelloMax must always be given; any
        /// match comes back as a nullable id.
        /// </summary>
        long? FindCombination(Combinazione combinazioneToFind, IEnumerable<CombinazioneDettaglio> combinazioniDettaglioSearching, int livelloMax, int? livello = null);
        Task<bool> AddCombinationsAsync(List<long> variantiProdottiId);
        Task<bool> AddCombinationsRistorazioneAsync(List<long> variantiProdottiId);
        string GetCombinazioneDescrizioneComposita(long combinazioneId, List<CombinazioneDettaglio> combinazioneDettagli);
        Task<List<long>> GetCombinazioneDescrizioneCompositaAsync(QueryObject queryObject);
    }
}
