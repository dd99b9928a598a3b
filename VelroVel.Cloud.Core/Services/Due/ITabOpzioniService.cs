using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Due;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Due
{
    /// <summary>
    /// Store-settings service whose restore and clone operations each come in two forms: one that
    /// returns a TabOpzioniResponseObject and an Attiva variant that returns nothing.
    /// </summary>
    public interface ITabOpzioniService : IBaseAziendaService<TabOpzioni>
    {
        /// <summary>
        /// Restores a store's options from the data in the input object and reports the outcome in
        /// the response object.
        /// </summary>
        Task<TabOpzioniResponseObject> RipristinaNegozioAsync(TabOpzioniRipristinaInputObject tabOpzioniRipristinaInputObject);

        /// <summary>
        /// The parameter is named like the restore input but its type is the store-clone input, so
        /// callers must pass TabOpzioniClonaNegozioInputObject.
        /// </summary>
        Task<TabOpzioniResponseObject> ClonaNegozioAsync(TabOpzioniClonaNegozioInputObject tabOpzioniRipristinaInputObject);

        /// <summary>
        /// Clones the options of one workstation (postazione) as described by the input object.
        /// </summary>
        Task<TabOpzioniResponseObject> ClonaPostazioneAsync(TabOpzioniClonaPostazioneInputObject tabOpzioniClonaPostazioneInputObject);

        /// <summary>
        /// Clones the options of one user as described by the input object.
        /// </summary>
        Task<TabOpzioniResponseObject> ClonaUtenteAsync(TabOpzioniClonaUtenteInputObject tabOpzioniClonaUtenteInputObject);

        /// <summary>
        /// Starts a store restore and returns no response object, so a caller cannot read an
        /// outcome from it.
        /// </summary>
        Task AttivaRipristinaNegozioAsync(TabOpzioniAttivaRipristinaInputObject tabOpzioniAttivaRipristinaInputObject);

        /// <summary>
        /// Starts a store clone with no response object, unlike ClonaNegozioAsync.
        /// </summary>
        Task AttivaClonaNegozioAsync(TabOpzioniAttivaClonaNegozioInputObject tabOpzioniAttivaClonaNegozioInputObject);

        /// <summary>
        /// Starts a workstation clone with no response object, unlike ClonaPostazioneAsync.
        /// </summary>
        Task AttivaClonaPostazioneAsync(TabOpzioniAttivaClonaPostazioneInputObject tabOpzioniAttivaClonaPostazioneInputObject);

        /// <summary>
        /// Starts a user clone with no response object, unlike ClonaUtenteAsync.
        /// </summary>
        Task AttivaClonaUtenteAsync(TabOpzioniAttivaClonaUtenteInputObject tabOpzioniAttivaClonaUtenteInputObject);

        /// <summary>
        /// Recupera i magazzini solo letti
        /// </summary>
        /// <param name="aziendaId"></param>
        /// <returns></returns>
        Task<List<Magazzino>> GetMagazziniLetturaAsync(long aziendaId);

        /// <summary>
        /// Recupera le postazioni solo lette
        /// </summary>
        /// <param name="aziendaId"></param>
        /// <param name="magazzinoId"></param>
        /// <returns></returns>
        Task<List<Postazione>> GetPostazioniLetturaAsync(long aziendaId, long magazzinoId);

        /// <summary>
        /// Recupera gli utenti solo letti
        /// </summary>
        /// <param name="aziendaId"></param>
        /// <returns></returns>
        Task<List<Utente>> GetUtentiLetturaAsync(long aziendaId);

        /// <summary>
        /// Recupera i magazzini in scrittura
        /// </summary>
        /// <param name="aziendaScritturaId"></param>
        /// <returns></returns>
        Task<List<Magazzino>> GetMagazziniScritturaAsync(long aziendaScritturaId);

        /// <summary>
        /// Recupera le postazioni in scrittura
        /// </summary>
        /// <param name="aziendaScritturaId"></param>
        /// <returns></returns>
        Task<List<Postazione>> GetPostazioniScritturaAsync(long aziendaScritturaId);
    }
}
