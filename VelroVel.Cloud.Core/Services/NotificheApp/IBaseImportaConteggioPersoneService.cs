using VelroVel.Cloud.Core.Object;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.ConteggioPersone;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.NotificheApp
{
    /// <summary>
    /// Generic people-counter importer, parameterised by the provider's query object type.
    /// </summary>
    public interface IBaseImportaConteggioPersoneService<TInterrogazioneConteggioPersoneObject> : IBaseService where TInterrogazioneConteggioPersoneObject : IBaseInterrogazioneConteggioPersoneObject
    {
        /// <summary>
        /// Returns whether the people-counter provider can be reached.
        /// </summary>
        Task<bool> VerificaConnessioneProviderConteggioPersoneAsync();

        /// <summary>
        /// Imports from the provider for the given query. guidStatusCheck is optional and is
        /// presumably used to follow progress; the result is returned as a string.
        /// </summary>
        Task<string> ImportaDaProviderConteggioPersoneAsync(TInterrogazioneConteggioPersoneObject queryInterrogazione, string guidStatusCheck = null);

        /// <summary>
        /// Schedula una importazione
        /// </summary>
        /// <param name="schedulaImportazioneObject"></param>
        /// <returns></returns>
        Task<string> SchedulaImportazioneAsync(SchedulaImportazioneObject schedulaImportazioneObject);

        /// <summary>
        /// Controlla se ci sono operazioni schedulate
        /// </summary>
        /// <returns></returns>
        Task<bool> IsOperazioneSchedulataAsync();

        /// <summary>
        /// Cancella la schedulazione dell'importazione
        /// </summary>
        /// <returns></returns>
        Task<bool> RimuoviSchedulazioneImportazioneAsync();

        /// <summary>
        /// Recuper le opzioni per le chiavi inserite
        /// </summary>
        /// <param name="vemcountPayloadObject"></param>
        Task<ConteggioPersoneVemcountOpzioneObject> RecuperaOpzioniConValidazioneAsync(VemcountPayloadObject vemcountPayloadObject);
    }
}
