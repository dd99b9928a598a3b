/*
 * Base class for services that send DUE change-tracking rows to a REST API, one row per
 * ExecuteAction call. Each call updates a per-table progress entry in the list shared with
 * InizializzazioneService and skips rows whose SYS_CHANGE_VERSION is below the last one processed
 * for that table. It then publishes the row's key in a static CommonContext slot for its thread
 * type, so the CtUp and CtUpDocumenti threads cannot work on the same key at once, and dispatches
 * to the subclass's get, put, import or delete by operation code. A successful put advances the
 * per-table last processed version, which is written to the database every hundredth call; every
 * two minutes the class refreshes the changed tables and throws if the server requests bootstrap
 * or idle mode. The remaining helpers look up a cloud Id by ChiaveRaccordo, turn a Sezionale
 * conflict into a bollettario insert or update, and call the coupon endpoints over RestSharp with
 * a two-minute timeout.
 */
using AutoMapper;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Object.Coupon;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Dto.Coupon.CouponRegola;

namespace VelroVel.Cloud.Porting.RestServices.Base
{
    public abstract class PortingUploadRestService : BasePortingRestService
    {
        #region Fields
        /// <summary>
        /// Shared initialization service: its ChangeTrackingRecordSincronizzati list holds one
        /// progress entry per DUE table, and it exposes ChangedTables and the bootstrap service
        /// queried during the periodic check.
        /// </summary>
        protected readonly InizializzazioneService _inizializzazioneServiceInstance;
        /// <summary>
        /// Built in the constructor from the same option manager identifier that is passed to the
        /// base class.
        /// </summary>
        protected readonly ChangeTrackingPortingService ChangeTrackingPortingService;
        /// <summary>
        /// Interval in minutes between periodic server checks in ExecuteAction, also used to
        /// compute each progress entry's ProssimoControlloDateTime.
        /// </summary>
        private const int NUMERO_MINUTI_CONTROLLO = 2;
        /// <summary>
        /// Start of the current check window; it stays null until the first ExecuteAction call and
        /// is reset to now each time the interval is reached.
        /// </summary>
        private DateTime? _timerContattareServer;
        /// <summary>
        /// Time of the previous ExecuteAction call, so CadenzaInMillisecondi is the gap between
        /// consecutive rows; before the first call it holds the construction time.
        /// </summary>
        private DateTime LastCallDateTime = DateTime.Now;
        #endregion
        #region Properties
        /// <summary>
        /// Total number of changes expected for the entity, set by derived classes; when null, the
        /// remaining count in ExecuteAction is null, its log line is skipped and the over-100 test
        /// is false.
        /// </summary>
        protected long? ChangeTrackingTotaleModificheEntita { get; set; }
        /// <summary>
        /// One-based position of the row being processed, incremented on every ExecuteAction call,
        /// including rows later skipped as already processed.
        /// </summary>
        private long? ChangeTrackingAttualeModificaEntita { get; set; }

        #endregion
        #region Abstract Methods
        /// <summary>
        /// The default throws, so a subclass that receives "G" operations must override it.
        /// </summary>
        public virtual void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }
        public abstract bool ExecutePost(DueKeyWrapper dueKeyWrapper);
        /// <summary>
        /// A true result is the only thing that lets ExecuteAction record the row's version as
        /// processed.
        /// </summary>
        public abstract bool ExecutePut(DueKeyWrapper dueKeyWrapper);
        /// <summary>
        /// Returns nothing, so deletes never advance the last processed version.
        /// </summary>
        public abstract void ExecuteDelete(DueKeyWrapper dueKeyWrapper);
        public abstract object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType);
        #endregion
        /// <summary>
        /// The counter starts at zero so that the first row is logged as number 1; the value
        /// returned by GetDefaultIdVarianteDue is not stored here.
        /// </summary>
        protected PortingUploadRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
            _inizializzazioneServiceInstance = inizializzazioneServiceInstance;
            ChangeTrackingPortingService = new ChangeTrackingPortingService(_optionManagerIdentifier);
            GetDefaultIdVarianteDue();
            ChangeTrackingAttualeModificaEntita = 0;
        }

        #region Methods
        /// <summary>
        /// ExecuteAction calls this for inserts and updates of the ChangeTrackingDocumenti porting
        /// type. By default it is just a put, but ExecuteAction ignores its result, so those rows
        /// do not advance the last processed version.
        /// </summary>
        public virtual bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            return ExecutePut(dueKeyWrapper);
        }

        /// <summary>
        /// The default throws NotImplementedException; a derived class that needs it must override
        /// it.
        /// </summary>
        public virtual bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The steps run in a fixed order. The counter and progress entry are updated before the
        /// version skip, and the version skip happens before any CommonContext slot is claimed. The
        /// slot is cleared only at the end.
        /// </summary>
        public void ExecuteAction(string tabellaDue, BaseChangeTracking baseChangeTracking, DueKeyWrapper dueKeyWrapper)
        {
            // The window starts on the first call, so the first server check happens at least two
            // minutes after processing began.
            if (_timerContattareServer == null)
                _timerContattareServer = DateTime.Now;

            ChangeTrackingAttualeModificaEntita++;
            // Example: with a total of 250, the third call gives 250 - 3 = 247 changes still to
            // process.
            var numeroModificheDaProcessare = ChangeTrackingTotaleModificheEntita - ChangeTrackingAttualeModificaEntita;
            // Entries are matched by table name in a list shared with the initialization service,
            // so later calls for the same table update the existing entry instead of adding
            // another one.
            var changeTrackingRecordSincronizzato = _inizializzazioneServiceInstance.ChangeTrackingRecordSincronizzati.FirstOrDefault(x => x.NomeTabellaDue == tabellaDue);
            if (changeTrackingRecordSincronizzato == null)
            {
                _inizializzazioneServiceInstance.ChangeTrackingRecordSincronizzati.Add(new ChangeTrackingRecordSincronizzati()
                {
                    NomeTabellaDue = tabellaDue,
                    RecordSincronizzatiCount = ChangeTrackingAttualeModificaEntita.GetValueOrDefault(),
                    CadenzaInMillisecondi = (DateTime.Now - LastCallDateTime).TotalMilliseconds,
                    StatoSincronizzazioneType = StatoSincronizzazioneType.InSincronizzazione,
                    ProssimoControlloDateTime = _timerContattareServer.Value.AddMinutes(NUMERO_MINUTI_CONTROLLO)
                });

                // The changed tables are refreshed immediately only when the table's entry is
                // first created and more than 100 changes remain; with a null total the lifted
                // comparison is false.
                if ((numeroModificheDaProcessare > 100))
                {
                    _inizializzazioneServiceInstance?.ChangedTables(_inizializzazioneServiceInstance.CloudPortingType);
                }
            }
            else
            {
                changeTrackingRecordSincronizzato.RecordSincronizzatiCount = ChangeTrackingAttualeModificaEntita.GetValueOrDefault();
                changeTrackingRecordSincronizzato.CadenzaInMillisecondi = (DateTime.Now - LastCallDateTime).TotalMilliseconds;
                changeTrackingRecordSincronizzato.StatoSincronizzazioneType = StatoSincronizzazioneType.InSincronizzazione;
                changeTrackingRecordSincronizzato.ProssimoControlloDateTime = _timerContattareServer.Value.AddMinutes(NUMERO_MINUTI_CONTROLLO);
            }

            // This is updated after the cadence is computed, so the next call measures its gap
            // from this one.
            LastCallDateTime = DateTime.Now;

            if (ChangeTrackingTotaleModificheEntita is not null)
            {
                WriteDoubleLogInfo($"MODIFICHE DA PROCESSARE  ---------------------> {numeroModificheDaProcessare} <---------------------");
            }

            WriteDoubleLogInfo($"Tabella DUE: {tabellaDue}, Operazione: {baseChangeTracking?.SYS_CHANGE_OPERATION}, Chiave tabella DUE: {dueKeyWrapper}");
            WriteDoubleLogInfo($"PROCESSO MODIFICA {ChangeTrackingAttualeModificaEntita} di {ChangeTrackingTotaleModificheEntita}, SYS_CHANGE_VERSION: {baseChangeTracking.SYS_CHANGE_VERSION}, SYS_CHANGE_CREATION_VERSION: {baseChangeTracking.SYS_CHANGE_CREATION_VERSION}");
            // A row whose version is below the stored value for its table was already uploaded and
            // is skipped; an equal version runs again. Example: with 500 stored, 499 is skipped
            // and 500 is processed. With no entry or a null value, every row runs.
            if (_optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions.TryGetValue(tabellaDue, out var currentChangeTrackingVersion) && currentChangeTrackingVersion is not null)
            {
                if (baseChangeTracking.SYS_CHANGE_VERSION < currentChangeTrackingVersion)
                {
                    WriteDoubleLogInfo($"SYS_CHANGE_VERSION: {baseChangeTracking.SYS_CHANGE_VERSION} < {currentChangeTrackingVersion}.");
                    WriteDoubleLogInfo($"Questa MODIFICA è già stata processata, LA SALTO. LAST_PROCESSED_VERSION per l'entità {tabellaDue} è {currentChangeTrackingVersion}.");
                    return;
                }
            }

            // ! IMPORTANTE: il gestore delle modifiche utilizza le proprietà
            // ! 'CommonContext.DueKeyWrapperThreadCt...' per serializzare
            // ! l'info necessaria nel messaggio di risposta XML. In questa
            // ! maniera i metodi del gestore possono utilizzare tali proprietà
            // ! senza usare argomenti.
            if (dueKeyWrapper != null)
            {
                // These are stamped on the wrapper before it is published, since
                // CanProcessModification compares TabellaDue between the two thread slots.
                dueKeyWrapper.TabellaDue = tabellaDue;
                dueKeyWrapper.Operazione = baseChangeTracking.SYS_CHANGE_OPERATION;
                dueKeyWrapper.SYS_CHANGE_VERSION = baseChangeTracking.SYS_CHANGE_VERSION;
                
                // ! Impostiamo la proprietà 'CommonContext.DueKeyWrapperThreadCt...' per la modifica da processare..
                switch (_optionManagerIdentifier.CtThreadType)
                {
                    case CtThreadType.CtUp:
                        CommonContext.DueKeyWrapperThreadCtUp = dueKeyWrapper;

                        if (!CanProcessModification(CommonContext.DueKeyWrapperThreadCtUp, CommonContext.DueKeyWrapperThreadCtUpDocumenti))
                        {
                            throw new FwkException("CtModificationAlreadyInProcess", FwkUserMessage.CtModificationAlreadyInProcess);
                        }
                        break;

                    case CtThreadType.CtUpDocumenti:
                        CommonContext.DueKeyWrapperThreadCtUpDocumenti = dueKeyWrapper;

                        if (!CanProcessModification(CommonContext.DueKeyWrapperThreadCtUpDocumenti, CommonContext.DueKeyWrapperThreadCtUp))
                        {
                            throw new FwkException("CtModificationAlreadyInProcess", FwkUserMessage.CtModificationAlreadyInProcess);
                        }
                        break;
                }
            }

            // This stays false unless ExecutePut runs and returns true, and only then is the last
            // processed version advanced below.
            var putResult = false;
            // Operation codes not listed here cause no action and leave putResult false.
            switch (baseChangeTracking.SYS_CHANGE_OPERATION)
            {
                case "G":
                    ExecuteGet(dueKeyWrapper);
                    break;
                case "I":
                    // Document porting routes inserts through the related-entity import, whose
                    // boolean result is not captured.
                    if (dueKeyWrapper.CloudPortingType == CloudPortingType.ChangeTrackingDocumenti)
                    {
                        ExecuteImportRelatedEntity(dueKeyWrapper);
                    }
                    else
                    {
                        putResult = ExecutePut(dueKeyWrapper);
                    }
                    break;
                // Updates follow the same split as inserts.
                case "U":
                    if (dueKeyWrapper.CloudPortingType == CloudPortingType.ChangeTrackingDocumenti)
                    {
                        ExecuteImportRelatedEntity(dueKeyWrapper);
                    }
                    else
                    {
                        putResult = ExecutePut(dueKeyWrapper);
                    }
                    break;
                case "D":
                    // Deletes are skipped for tables listed in DeleteTabelleDueEscluse, matched
                    // case-insensitively with the current culture; if any link of the
                    // configuration chain is null, the delete runs.
                    if (!(_optionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.DeleteTabelleDueEscluse?.Any(x => string.Equals(x, tabellaDue, StringComparison.CurrentCultureIgnoreCase)) ?? false))
                    {
                        ExecuteDelete(dueKeyWrapper);
                    }
                    break;
            }

            // ! Non ci salviamo in questo caso delle versioni di change tracking, perchè andrebbero a sovrascrivere
            // ! quelle che poi scarichiamo dai documenti a magazzino processati da due
            if (GetType().Name == typeof(TabImpostazioniVarianteProdottoLivelloPortingRestService).Name)
            {
                return;
            }

            if (putResult)
            {
                // Inserts or overwrites the table's entry, so later rows with a lower version are
                // skipped by the check above.
                if (_optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions.ContainsKey(tabellaDue))
                {
                    _optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions[tabellaDue] = baseChangeTracking.SYS_CHANGE_VERSION;
                }
                else
                {
                    _optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions.Add(tabellaDue, baseChangeTracking.SYS_CHANGE_VERSION);
                }

                // The counter counts every call, so the dictionary reaches the database only when
                // the 100th, 200th and so on call ends in a successful put. On other calls the
                // update is kept in memory only.
                if (ChangeTrackingAttualeModificaEntita % 100 == 0)
                {
                    // The whole dictionary is saved as indented JSON in the
                    // CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS option.
                    var serializedVersions = Newtonsoft.Json.JsonConvert.SerializeObject(_optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions, Formatting.Indented);
                    OptionManagerService.CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS.SetDbValue(serializedVersions);
                }
            }

            // The timer is always set by this point, so the fallback to now could only give a zero
            // span.
            var nextCheckDate = _timerContattareServer ?? DateTime.Now;
            // This compares the Minutes component of the elapsed span with the interval; when it
            // is reached, the window restarts from now.
            if ((DateTime.Now - nextCheckDate).Minutes >= NUMERO_MINUTI_CONTROLLO)
            {
                _timerContattareServer = DateTime.Now;
                // Only an entry that already existed is moved; an entry added during this call
                // keeps the next check time computed above.
                if (changeTrackingRecordSincronizzato != null)
                {
                    changeTrackingRecordSincronizzato.ProssimoControlloDateTime = _timerContattareServer.Value.AddMinutes(NUMERO_MINUTI_CONTROLLO);
                }

                // The changed tables are refreshed first, and then the bootstrap service is asked
                // which actions the server requests.
                _inizializzazioneServiceInstance?.ChangedTables(_inizializzazioneServiceInstance.CloudPortingType);
                var velroVelCloudPortingActions = _inizializzazioneServiceInstance?._bootstrapPortingUploadRestService?.VelroVelCloudPortingActions();
                if (velroVelCloudPortingActions is not null)
                {
                    // A bootstrap or idle request aborts the current row by throwing
                    // ChangeTrackingForcedMode with the mode name; bootstrap takes precedence when
                    // both are set.
                    if (velroVelCloudPortingActions.RunBootstrap == true)
                    {
                        throw new FwkException("ChangeTrackingForcedMode", string.Format(FwkUserMessage.ChangeTrackingForcedMode, "Bootstrap"));
                    } else if (velroVelCloudPortingActions.IsIdleMode == true)
                    {
                        throw new FwkException("ChangeTrackingForcedMode", string.Format(FwkUserMessage.ChangeTrackingForcedMode, "IdleMode"));
                    }
                }
            }

            // ! Eliminiamo i valori di 'CommonContext.DueKeyWrapperThreadCt...'
            // ! perchè abbiamo finito di processare la modifica corrente
            switch (_optionManagerIdentifier.CtThreadType)
            {
                case CtThreadType.CtUp:
                    CommonContext.DueKeyWrapperThreadCtUp = null;
                    break;

                case CtThreadType.CtUpDocumenti:
                    CommonContext.DueKeyWrapperThreadCtUpDocumenti = null;
                    break;
            }
         }

        /// <summary>
        /// Confronta due wrapper delle chiavi per determinare se possono
        /// essere processati o se ci sia già un thread in azione
        /// </summary>
        private bool CanProcessModification(DueKeyWrapper? dueKeyWrapperCurrentThread, DueKeyWrapper? dueKeyWrapperOtherThread)
        {
            // ! Se uno dei due non è ancora definito, allora possiamo procedere.

            if (string.IsNullOrWhiteSpace(dueKeyWrapperCurrentThread?.TabellaDue))
                return true;

            // The method returns true at the first difference it finds. It returns false only when
            // both wrappers name the same table, carry equal integer keys (or both have none), and
            // have equal non-blank StringKey and StringSecondKey.
            if (string.IsNullOrWhiteSpace(dueKeyWrapperOtherThread?.TabellaDue))
                return true;

            // ! Stessa cosa se non sono la stessa tabella
            if (dueKeyWrapperOtherThread.TabellaDue != dueKeyWrapperCurrentThread.TabellaDue)
                return true;

            // ! check sulle eventuali chiavi intere a due
            if (dueKeyWrapperOtherThread.IntKeys?.Length != dueKeyWrapperCurrentThread.IntKeys?.Length)
                return true;

            // Because the length check passed, both arrays are null or of the same length, and
            // here they are compared element by element in order.
            if (dueKeyWrapperOtherThread.IntKeys is not null && dueKeyWrapperCurrentThread.IntKeys is not null && !dueKeyWrapperOtherThread.IntKeys.SequenceEqual(dueKeyWrapperCurrentThread.IntKeys))
                return true;

            // ! check sulle eventuali chiavi di tipo stringa a due
            if (string.IsNullOrWhiteSpace(dueKeyWrapperCurrentThread?.StringKey))
                return true;

            // Together with the check above, a blank string key on either side counts as no
            // conflict. Example: two wrappers on the same table with IntKeys [1,2] and no
            // StringKey return true.
            if (string.IsNullOrWhiteSpace(dueKeyWrapperOtherThread?.StringKey))
                return true;

            if (dueKeyWrapperOtherThread.StringKey != dueKeyWrapperCurrentThread.StringKey)
                return true;

            // The second string key follows the same rule: a conflict needs it to be non-blank and
            // equal on both sides.
            if (string.IsNullOrWhiteSpace(dueKeyWrapperCurrentThread?.StringSecondKey))
                return true;

            if (string.IsNullOrWhiteSpace(dueKeyWrapperOtherThread?.StringSecondKey))
                return true;

            if (dueKeyWrapperOtherThread.StringSecondKey != dueKeyWrapperCurrentThread.StringSecondKey)
                return true;



            // This is reached only when the table, integer keys and both string keys all match,
            // meaning the other thread holds this exact key.
            return false;
        }

        /// <summary>
        /// Returns 0 when Varianti_LivelliAttivi has a value above zero; otherwise it returns -1,
        /// including when the service, the option or its value is null.
        /// </summary>
        protected int GetDefaultIdVarianteDue()
        {
            if (OptionManagerService?.Varianti_LivelliAttivi?.OptionValue > 0)
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// This is the same test as GetDefaultIdVarianteDue, expressed as a boolean: true only when
        /// the active variant levels option is above zero.
        /// </summary>
        protected bool IsTagliaColore()
        {
            if (OptionManagerService?.Varianti_LivelliAttivi?.OptionValue > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Queries /api/{apiName} for TEntityDto items and returns the Id of the first one, also
        /// storing it in dueKeyWrapper.IdCloud. An empty apiName returns null without any request,
        /// and when nothing is found the wrapper is left untouched.
        /// </summary>
        protected long? RecuperaIdCloudOnline<TEntityDto>(DueKeyWrapper dueKeyWrapper, string apiName, string chiaveRaccordo, string filter = null) where TEntityDto : BaseAziendaEntityDto
        {
            long? idCloud = null;
            if (string.IsNullOrEmpty(apiName))
            {
                return null;
            }

            if (string.IsNullOrEmpty(filter))
            {
                // By default the filter is on the link key. Example: chiaveRaccordo A12 gives
                // ChiaveRaccordo EqualTo ('A12').
                filter = $"ChiaveRaccordo EqualTo ('{chiaveRaccordo}')";
            }

            var request = new RestRequest($"/api/{apiName}", Method.GET)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti

            };
            request.AddOrUpdateParameter("$filter", filter, ParameterType.QueryString);
            // Only the first page of up to 200 items is requested, and only its first item is
            // used.
            request.AddOrUpdateParameter("$pagesize", "200", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            // A null result, null Items or an empty list all return null below.
            var queryResultListDto = SendRequestForQueryResult<TEntityDto>(request, null);
            var listResultDtoFindByCriteria = queryResultListDto?.Items?.ToList();
            if (!(listResultDtoFindByCriteria?.Any() ?? false)) { return null; }

            if (listResultDtoFindByCriteria.FirstOrDefault() is null)
            {
                return null;
            }
            idCloud = listResultDtoFindByCriteria.FirstOrDefault().Id;

            dueKeyWrapper.IdCloud = idCloud;
            return idCloud;
        }

        /// <summary>
        /// Verifica se l'errore è causato da bollettario mancante
        /// e in caso lo inserisce o lo aggiorna.
        /// </summary>
        /// <exception cref="FwkException"></exception>
        protected bool ManageErrorsSezionale(string responseResultCode, string responseErrorMessage, string bollettarioDue, TabBollettariPortingService tabBollettariPortingService)
        {
            // A null bollettario becomes a single space, so the existence check and the insert or
            // update always receive a non-null code.
            if (bollettarioDue == null)
                bollettarioDue = " ";

            // A StatementConflicted result whose message names dbo.Sezionale is treated as a
            // missing bollettario. The bollettario is inserted, or updated if it already exists,
            // and BollettarioNonPresente is then thrown, so the current operation still fails.
            if (responseResultCode == "StatementConflicted" && responseErrorMessage.Contains("\"dbo.Sezionale\""))
            {
                if (tabBollettariPortingService.IsEsisteBollettario(bollettarioDue))
                    tabBollettariPortingService.AggiornaBollettario(bollettarioDue);
                else
                    tabBollettariPortingService.InserisciBollettario(bollettarioDue);

                throw new FwkException("BollettarioNonPresente", FwkUserMessage.BollettarioNonPresente);
            }
            else if (responseResultCode == "StatementConflicted")
            {
                // Any other StatementConflicted result is thrown with the server's code and
                // message; every other code returns false, so this method only ever returns false.
                throw new FwkException(responseResultCode, responseErrorMessage);
            }

            return false;
        }

        /// <summary>
        /// Fetches one coupon rule by Id, logs the whole response as JSON and returns its data
        /// payload.
        /// </summary>
        protected CouponRegolaDto RecuperaCouponRegola(long couponRegolaId)
        {
            RestRequest request = new RestRequest($"/api/CouponsRegole/{couponRegolaId}", Method.GET)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti
            };

            var couponRegolaResponse = this.SendRequest<CouponRegolaDto>(request);

            WriteDoubleLogInfo(JsonConvert.SerializeObject(couponRegolaResponse));

            // Any non-empty result_code is treated as an error and thrown with code "-999" and the
            // server's error message.
            if (!string.IsNullOrEmpty(couponRegolaResponse.result_code))
            {
                throw new FwkException((-999).ToString(), couponRegolaResponse.error_message);
            }

            return couponRegolaResponse.data;
        }

        /// <summary>
        /// Posts a manual coupon issue as a JSON body; the returned CouponReturnObject is only
        /// written to the log.
        /// </summary>
        protected void EmettiCouponManualeFidelity(CouponEmettibiliManualeObject couponEmettibiliManualeObject)
        {
            RestRequest request = new RestRequest("/api/CouponsRegole/CouponManuale/Emetti", Method.POST)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti
            };
            request.AddJsonBody(couponEmettibiliManualeObject);

            var emettiCoupon = this.SendRequest<CouponReturnObject>(request);

            WriteDoubleLogInfo(JsonConvert.SerializeObject(emettiCoupon));
        }

        /// <summary>
        /// Uses the same pattern for gift card coupons: it posts the object as JSON and logs the
        /// returned CouponReturnObject.
        /// </summary>
        protected void EmettiCouponGiftCardFidelity(CouponEmettibiliGiftCardObject couponEmettibiliGiftCardObject)
        {
            RestRequest request = new RestRequest("/api/CouponsRegole/CouponGiftCard/Emetti", Method.POST)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti
            };
            request.AddJsonBody(couponEmettibiliGiftCardObject);

            var emettiCoupon = this.SendRequest<CouponReturnObject>(request);

            WriteDoubleLogInfo(JsonConvert.SerializeObject(emettiCoupon));
        }

        /// <summary>
        /// Issues a fidelity coupon, taking the same CouponEmettibiliManualeObject type as the
        /// manual endpoint but posting to CouponFidelity/Emetti.
        /// </summary>
        protected void EmettiCouponFidelity(CouponEmettibiliManualeObject couponEmettibiliManualeObject)
        {
            RestRequest request = new RestRequest("/api/CouponsRegole/CouponFidelity/Emetti", Method.POST)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti
            };
            request.AddJsonBody(couponEmettibiliManualeObject);

            var emettiCoupon = this.SendRequest<CouponReturnObject>(request);

            WriteDoubleLogInfo(JsonConvert.SerializeObject(emettiCoupon));
        }

        /// <summary>
        /// Issues a spending coupon through CouponSpesa/Emetti; as with the other issue calls, the
        /// response is only logged.
        /// </summary>
        protected void EmettiCouponSpesa(CouponEmettibiliSpesaObject couponEmettibiliSpesaObject)
        {
            RestRequest request = new RestRequest("/api/CouponsRegole/CouponSpesa/Emetti", Method.POST)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti
            };
            request.AddJsonBody(couponEmettibiliSpesaObject);

            var emettiCoupon = this.SendRequest<CouponReturnObject>(request);

            WriteDoubleLogInfo(JsonConvert.SerializeObject(emettiCoupon));
        }

        /// <summary>
        /// Posts a coupon redemption and logs the returned CouponRiscossioneReturnObject as JSON.
        /// </summary>
        protected void RiscossioneCoupon(CouponRiscossioneObject couponRiscossioneObject)
        {
            RestRequest request = new RestRequest("/api/CouponsRegole/Riscossioni", Method.POST)
            {
                JsonSerializer = NewtonsoftJsonSerializer.Default,
                RequestFormat = DataFormat.Json,
                Timeout = 120000 // Timeout 2 minuti
            };
            request.AddJsonBody(couponRiscossioneObject);

            var response = this.SendRequest<CouponRiscossioneReturnObject>(request);

            WriteDoubleLogInfo(JsonConvert.SerializeObject(response));
        }
        #endregion
    }
}
