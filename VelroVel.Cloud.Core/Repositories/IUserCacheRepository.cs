/*
 * Defines the per-user cache in several layers. A shallow key and value layer can be scoped
 * globally or given an expiration. String values are stored per user or per azienda. Typed getters
 * and setters cover session context such as AziendaIdScrittura, the AziendeId lists, the IETF
 * language tag, UtenteId, CRUD rights and notifications. Most settings pair a Set...Async that
 * takes a string with a Get or Get...Async returning a parsed type such as long, bool or
 * List<long>. A parallel set of Set...BackupAsync methods goes with RipristinaBackuppedCacheAsync.
 * Other members return cached data such as VarianteProdotto, Valuta, Opzione, Entita, Menu and
 * ModuloCommerciale lists.
 */
using VelroVel.Cloud.Core.Cache;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Anagrafiche.Opzione;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Object;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Entities.Documenti;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Repositories
{
    public interface IUserCacheRepository
    {
        //Cache Shallow
        T GetValoreShallow<T>(string chiave, bool isGlobale = false);
        /// <summary>
        /// The WithExpiration getter pairs with SetValoreShallowWithExpiration, which stores a
        /// CacheValueObject rather than a bare object.
        /// </summary>
        T GetValoreShallowWithExpiration<T>(string chiave, bool isGlobale = false);
        /// <summary>
        /// isGlobale defaults to false on every shallow member; aspNetUsersId on SetValoreShallow
        /// is optional and null by default.
        /// </summary>
        void SetValoreShallow(string chiave, object valore, bool isGlobale = false, string aspNetUsersId = null);
        void SetValoreShallowWithExpiration(string chiave, CacheValueObject valore, bool isGlobale = false);
        /// <summary>
        /// RemoveValoreShallow returns a bool. RemoveValoriShallow takes a startWith string, so one
        /// call can remove several keys, and returns nothing.
        /// </summary>
        bool RemoveValoreShallow(string chiave, bool isGlobale = false);
        void RemoveValoriShallow(string startWith, bool isGlobale = false);


        /// <summary>
        /// creaNewDbContext defaults to false; the overload taking chiave and isGlobale returns a
        /// bool instead of a plain Task.
        /// </summary>
        Task DeleteCacheCurrentUserAsync(bool creaNewDbContext = false);
        Task DeleteCacheCurrentUserCambioAziendaAsync(bool creaNewDbContext = false);
        Task<bool> DeleteCacheCurrentUserAsync(string chiave, bool isGlobale = false);
        Task RefreshCacheCurrentUserAsync();
        /// <summary>
        /// Returns the current user's cache contents as CacheKey and object pairs.
        /// </summary>
        Task<List<KeyValuePair<CacheKey, object>>> GetCacheCurrentUserAsync();

        /// <summary>
        /// GetValoreAsync and GetValore read a string by chiave. SetValoreAsync and the sync
        /// SetValore take optional aspNetUsersId and username, both null by default.
        /// SetValorePerAziendaAsync takes only chiave and valore.
        /// </summary>
        Task<string> GetValoreAsync(string chiave);
        Task SetValoreAsync(string chiave, string valore, string aspNetUsersId = null, string username = null);
        Task SetValorePerAziendaAsync(string chiave, string valore);
        string GetValore(string chiave);
        /// <summary>
        /// Setters take the value as a string even when the getter returns another type; for
        /// example, SetAziendaIdScritturaAsync takes a string while GetAziendaIdScrittura returns a
        /// long.
        /// </summary>
        Task SetAziendaIdScritturaAsync(string valore);
        Task SetIsNegozioAziendaScritturaAsync(string valore);
        Task<bool> GetIsNegozioAziendaScritturaAsync();
        Task SetDescrizioneAziendaScritturaAsync(string valore);
        Task<string> GetDescrizioneAziendaScritturaAsync();
        long GetAziendaIdScrittura();
        Task<long> GetAziendaIdScritturaAsync();
        Task SetAziendeIdLetturaAsync(string valore);
        /// <summary>
        /// GetAziendeIdLettura has sync and async forms, both returning List&lt;long&gt;.
        /// </summary>
        List<long> GetAziendeIdLettura();
        Task<List<long>> GetAziendeIdLetturaAsync();
        Task SetLinguaCorrenteTagIETFAsync(string valore);
        string GetLinguaCorrenteTagIETF();
        Task<string> GetLinguaCorrenteTagIETFAsync();
        Task SetUtenteIdAsync(string valore);
        Task<long> GetUtenteIdAsync();
        /// <summary>
        /// Values kept per Entita include a nullable long AziendaIdScrittura, a CRUD value and a
        /// notification flag. A null AziendaIdScrittura must be handled by callers.
        /// </summary>
        Task SetAziendaIdScritturaEntitaAsync(Entita entita, string valore);
        long? GetAziendaIdScritturaEntita(Entita entita);
        /// <summary>
        /// IsSuperUser is set synchronously with a bool, unlike the string-based async setters.
        /// </summary>
        bool GetIsSuperUser();
        void SetIsSuperUser(bool valore);
        Task SetCrudEntitaAsync(Entita entita, CRUD crud);
        CRUD GetCrudEntita(Entita entita);
        Task SetNotificaEntitaAsync(Entita entita, bool isAttiva);
        bool GetNotificaEntita(Entita entita);
        Task<bool> GetNotificaEntitaAsync(Entita entita);
        /// <summary>
        /// SetNotificationStuff takes no arguments; GetNotificationStuff returns a
        /// NotificationStuff object.
        /// </summary>
        void SetNotificationStuff();
        NotificationStuff GetNotificationStuff();
        /// <summary>
        /// Receives storagePath and urlServerNotifiche, which pair by name with GetStoragePath and
        /// GetUrlServerNotifiche.
        /// </summary>
        void SetStartupStuff(string storagePath, string urlServerNotifiche);
        /// <summary>
        /// Returns a bool from the removal.
        /// </summary>
        bool RemoveUtenteId();
        Task SetAziendeIdPadreAsync(string valore);
        Task<List<long>> GetAziendeIdPadreAsync();
        List<long> GetAziendeIdPadre();
        Task<long> GetGruppoAbilitativoIdAsync();
        Task SetGruppoAbilitativoIdAsync(string valore);
        /// <summary>
        /// Returns one ProprietaCausaleDocumentoDettaglio each for the Positivo, Neutro and
        /// Negativo variants.
        /// </summary>
        ProprietaCausaleDocumentoDettaglio GetProprietaMovimentoPositivo();
        ProprietaCausaleDocumentoDettaglio GetProprietaMovimentoNeutro();
        ProprietaCausaleDocumentoDettaglio GetProprietaMovimentoNegativo();
        Task<List<VarianteProdottoLivello>> GetVariantiProdottoLivelloAsync();
        Task<List<VarianteProdotto>> GetVariantiProdottoAsync();
        Task<List<Valuta>> GetValuteAsync();
        /// <summary>
        /// GetOpzione reads by codice. SetOpzioneAsync, SetOpzionePerAziendaAsync and
        /// RemoveOpzioneAsync take the whole Opzione, and removal returns a bool.
        /// </summary>
        Opzione GetOpzione(string codice);
        Task SetOpzioneAsync(Opzione opzione);
        Task SetOpzionePerAziendaAsync(Opzione opzione);
        Task<bool> RemoveOpzioneAsync(Opzione opzione);
        /// <summary>
        /// GetEntita and GetFidelityTipoTransazione take an optional Func predicate, null by
        /// default.
        /// </summary>
        List<Entita> GetEntita(Func<Entita, bool> where = null);
        string GetStoragePath();
        string GetUrlServerNotifiche();
        /// <summary>
        /// Returns a nullable SoftwareType, so callers must handle null.
        /// </summary>
        Nullable<FwkEnumeratori.SoftwareType> GetSoftwareType();
        List<long> GetAziendePadre(long aziendaIngressoId);
        /// <summary>
        /// aziendaId is optional and defaults to null.
        /// </summary>
        ModuloCommercialeLicenziatoObject GetModuliCommercialiLicenziati(long? aziendaId = null);
        /// <summary>
        /// RecursiveObject entries are set and read per BaseAziendaAnagraficaEntity type parameter,
        /// while removal accepts any BaseEntity type.
        /// </summary>
        void SetRecursiveObject<TBaseAnagraficaEntity>(IEnumerable<RecursiveObject<TBaseAnagraficaEntity>> recursiveObjects) where TBaseAnagraficaEntity : BaseAziendaAnagraficaEntity;
        bool RemoveRecursiveObject<TEntity>() where TEntity : BaseEntity;
        IEnumerable<RecursiveObject<TBaseAnagraficaEntity>> GetRecursiveObject<TBaseAnagraficaEntity>() where TBaseAnagraficaEntity : BaseAziendaAnagraficaEntity;
        Task SetAziendeIdSubtreeLetturaAsync(string valore);
        List<long> GetAziendeIdSubtreeLettura();
        List<FidelityTipoTransazione> GetFidelityTipoTransazione(Func<FidelityTipoTransazione, bool> where = null);
        void BonificaServer();
        bool HasAutomazione();
        string GetCurrentAspNetUsersId();
        /// <summary>
        /// Bootstrapping has a separate start call and end call, and IsCurrentUserBootstrapping
        /// reads the resulting state.
        /// </summary>
        void SetCurrentUserIsBootstrappingStarted();
        void SetCurrentUserIsBootstrappingEnded();
        bool IsCurrentUserBootstrapping();
        Task<List<ModuloCommerciale>> GetAllModuliCommercialiAsync();
        Task<List<Menu>> GetAllMenuAsync();
        Task SetAziendeIdScritturaCsvPathRisalitaAsync(string valore);
        List<long> GetAziendeIdScritturaCsvPathRisalita();
        bool GetIsNegozioAziendaScrittura();
        /// <summary>
        /// Each Backup setter mirrors a normal setter: AziendaIdScrittura, IsNegozio, Descrizione,
        /// the CSV path, the three azienda id lists, GruppoAbilitativoId, the language tag and
        /// UtenteId.
        /// </summary>
        Task SetAziendaIdScritturaBackupAsync(string valore);
        Task SetIsNegozioAziendaScritturaBackupAsync(string valore);
        Task SetDescrizioneAziendaScritturaBackupAsync(string valore);
        Task SetAziendeIdScritturaCsvPathRisalitaBackupAsync(string valore);
        Task SetAziendeIdLetturaBackupAsync(string valore);
        Task SetAziendeIdPadreBackupAsync(string valore);
        Task SetAziendeIdSubtreeLetturaBackupAsync(string valore);
        Task SetGruppoAbilitativoIdBackupAsync(string valore);
        Task SetLinguaCorrenteTagIETFBackupAsync(string valore);
        Task SetUtenteIdBackupAsync(string valore);
        /// <summary>
        /// Takes no arguments, so it acts on what the Backup setters stored.
        /// </summary>
        Task RipristinaBackuppedCacheAsync();
        Task<bool> IsNeedBootstrapAsync();
        bool GetIsAmministratore2Bit();
        void SetIsAmministratore2Bit(bool valore);
        long GetGruppoAbilitativoId();
        /// <summary>
        /// Synchronous counterpart of SetValoreAsync, with the same optional aspNetUsersId and
        /// username.
        /// </summary>
        void SetValore(string chiave, string valore, string aspNetUsersId = null, string username = null);
        Task<bool> GetIsAttivaAccessiMultipliAsync();
        /// <summary>
        /// The flag is set as a string with an optional aspNetUsersId and read back as a bool.
        /// </summary>
        Task SetIsAttivaAccessiMultipliAsync(string valore, string aspNetUsersId = null);
        /// <summary>
        /// Takes utenteId explicitly rather than reading the current user, and returns a
        /// List&lt;long&gt;.
        /// </summary>
        Task<List<long>> GetPermessiReportAsync(long utenteId);
        /// <summary>
        /// The three GetIdFaseDocumento...Async methods return nullable ids, so null must be
        /// handled.
        /// </summary>
        Task<long?> GetIdFaseDocumentoCollegatoAsync();
        Task<long?> GetIdFaseDocumentoValidatoAsync();
        Task<long?> GetIdFaseDocumentoConfermatoAsync();
        /// <summary>
        /// Takes a list of azienda ids and returns a list of ids.
        /// </summary>
        List<long> GetMagazziniIds(List<long> aziendeIds);
    }
}
