/*
 * Declares a Prodotto service that reads generic and article products for a list of article ids
 * and creates products through methods that report the outcome as a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IProdottoService : IBaseAziendaService<Prodotto>
    {
        Task<List<Prodotto>> GetProdottiGenericiAsync(List<long> articoliIds);
        Task<List<Prodotto>> GetProdottiArticoliAsync(List<long> articoliIds);
        /// <summary>
        /// The three AddProductsAsync overloads take either a full AddProductsObject, an article id
        /// with explicit combinations, or an article id with a combination type that defaults to
        /// All.
        /// </summary>
        Task<bool> AddProductsAsync(AddProductsObject addProductsObject);
        Task<bool> AddProductsAsync(long articoloId, CombinationsObject combinazioni);
        Task<bool> AddProductsAsync(long articoloId, RistorazioneDefinizioneCombinazioneType ristorazioneDefinizioneCombinazioneType = RistorazioneDefinizioneCombinazioneType.All);
        Task<bool> AddDefaultProductAsync(long articoloId);
        /// <summary>
        /// Takes no input and returns a single string, not a product list.
        /// </summary>
        Task<string> RecuperaProdottiDuplicatiAsync();
    }
}
