/*
 * Uploads locally changed database rows to a cloud service, one pass for each call to Execute. A
 * pass reads options, may report and re-queue old document rows, captures the current
 * change-tracking version, then hands each changed table to a porting service chosen by its exact
 * table name. The initialisation service and the option identifier are passed to every porting
 * service, so the record list, cache and per-entity versions set up here are the ones those
 * services work with. The per-entity map is cleared and the captured version stored only after the
 * loop over tables completes, so an interrupted pass is resumed from what was saved before it. A
 * configured test mode takes the place of the whole pass.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Chiusure;
using VelroVel.Cloud.Porting.RestServices.Upload.Documenti;
using VelroVel.Cloud.Porting.RestServices.Upload.Pagamenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.ORM;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestClient
{
    /// <summary>
    /// One instance serves many passes. The services and the historical document list are built
    /// once, while options, versions and the changed-table list are read again at the start of each
    /// Execute. Per-pass data lives in fields of this instance and on shared objects, so two
    /// overlapping Execute calls on one instance would overwrite each other's state.
    /// </summary>
    public class ChangeTrackingUpload : Services.Base.Rest.BaseOperationUpload
    {
        /// <summary>
        /// Supplied by the caller and kept for the life of the instance. Execute replaces its
        /// record list and timer at the start of each pass and passes this same object to every
        /// porting service. Whatever those services record during a pass therefore lands in one
        /// shared list, which the loop in Execute then marks table by table.
        /// </summary>
        readonly InizializzazioneService _inizializzazioneServiceInstance;
        /// <summary>
        /// Shared with every service this class creates. Execute writes the thread type, the
        /// captured version and the per-entity version map onto it, and reads the configuration,
        /// the last server response and the restaurant-database flag from it. Its state at the end
        /// of one pass is where the next pass starts.
        /// </summary>
        readonly OptionManagerIdentifier _optionManagerIdentifier;
        /// <summary>
        /// Fixed for the life of the instance and defaulting to change tracking. It is passed to
        /// every table lookup and every porting call. Only the change-tracking value lets a pass
        /// clear the per-entity map and save the captured version at the end.
        /// </summary>
        readonly CloudPortingType _cloudPortingType;
        /// <summary>
        /// Never null once the constructor has run. The constructor always creates this service and
        /// the two below.
        /// </summary>
        readonly ChangeTrackingPortingService? _changeTrackingPortingService;
        /// <summary>
        /// Source of two stored options read in this class. The last uploaded change-tracking
        /// version is the lower bound of the pending-change counts. The id of the current store
        /// limits both the historical counts and the refresh batches to rows of this store.
        /// </summary>
        readonly OptionManagerService? _optionManagerService;
        /// <summary>
        /// Server-facing service used for every call back to the cloud side in this class:
        /// per-table pending counts and their reset, the backlog status, the cache load before
        /// uploads, the CPU reading that gates refreshes, and the test documents.
        /// </summary>
        readonly BootstrapPortingUploadRestService? _bootstrapPortingUploadRestService;

        //nuove opzioni
        private bool _isAbilitaBackgroundPortingDocumenti { get; set; }
        /// <summary>
        /// Inserted without quotes as the TOP value in both refresh statements, so it bounds how
        /// many cursor rows one refresh visits. With the default of 100, a header refresh touches
        /// at most 100 header keys. A value of 0 yields TOP 0, and the refresh then updates
        /// nothing.
        /// </summary>
        private int _batchRowBackgroudPortingDocumenti { get; set; }
        /// <summary>
        /// Compared with the server CPU reading in ImportDatiStorici. A reading above it postpones
        /// refreshing to a later pass. Being a float, it allows fractional thresholds such as 75.5.
        /// </summary>
        private float _sogliaServerCpuUsageBackgroudPortingDocumenti { get; set; }
        /// <summary>
        /// Public so the current request state can be read from outside. It is reloaded from the
        /// server response on every Execute.
        /// </summary>
        public bool _isStatusBackgroundPortingDocumentiRequested { get; set; }
        /// <summary>
        /// Rewritten each time TestZefiroMode runs, so a configuration change takes effect on the
        /// next pass without a new instance.
        /// </summary>
        private bool _isAttivaZefiroTestMode { get; set; }
        /// <summary>
        /// Read only while test mode is on. A missing setting falls back to the enum's default
        /// value, and that value selects whichever switch case matches it.
        /// </summary>
        private ZefiroTestModeType _zefiroTestModeType { get; set; }
        /// <summary>
        /// Number of turns of the insert loop in test mode. With 0 or a negative value the loop
        /// body does not run, yet the pass is still replaced by test mode and no real upload
        /// happens.
        /// </summary>
        private int _zefiroTestModeNumeroIterazioni { get; set; }

        /// <summary>
        /// Order matters here. ImportDatiStorici walks this list from the top and refreshes only
        /// the first table that still has pending rows, then stops for that run. Headers therefore
        /// come before their details, and each document family is drained before the next one
        /// starts. Every cutoff is computed once, when the instance is constructed, and embedded as
        /// an ISO 8601 string that does not depend on culture. For example, an instance built on the 20th
        /// of a month compares against the 14th of that month for its whole lifetime. A null
        /// WhereIdCloud means the default "IdCloud IS NULL" is used.
        /// </summary>
        private readonly List<PortingDatiStoriciObject> PortingDatiStoriciObjects = new List<PortingDatiStoriciObject>()
        {
            new PortingDatiStoriciObject() { TabellaDue = "tabTestateScontrini", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = null, WhereIdCloud = "(IdCloud IS NULL and IdCloudPreconto IS NULL)", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabDettaglioScontrini", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = "tabTestateScontrini", WhereIdCloud = "(IdCloud IS NULL and IdCloudPreconto IS NULL)", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabPagamentiScontriniBackOffice", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = "tabTestateScontrini", WhereIdCloud = "(IdCloud IS NULL and IdCloudPreconto IS NULL)", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabTestateFatture", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = null, WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabDettaglioFatture", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = "tabTestateFatture", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabScadenzePagamenti", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = "tabTestateFatture", WhereDataCreaz = $"DataPagamento < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabRiepilogoAliquoteFattura", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = "tabTestateFatture", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabTestateRicevute", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = null, WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabDettaglioRicevute", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = "tabTestateRicevute", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabPagamentiRicevute", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = "tabTestateRicevute", WhereDataCreaz = $"DataPagamento < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabTestatePreconti", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = null, WhereIdCloud = "(IdCloud IS NULL and IdCloudScontrinoNonFiscale IS NULL)", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabDettaglioPreconti", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = "tabTestatePreconti", WhereIdCloud = "(IdCloud IS NULL and IdCloudScontrinoNonFiscale IS NULL)", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabPagamentiPreconti", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzino", TabellaTestata = "tabTestatePreconti", WhereIdCloud = "(IdCloud IS NULL and IdCloudScontrinoNonFiscale IS NULL)", WhereDataCreaz = $"DataPagamento < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabTestateMagazzino", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = null, WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabDettaglioMagazzino", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = "tabTestateMagazzino", WhereDataCreaz = $"DataCreaz < '{DateTime.Now.AddDays(-6):s}'" },
            new PortingDatiStoriciObject() { TabellaDue = "tabInfoDDT", ChiaveTabellaDue = "idTestata", ChiaveMagazzinoDue = "idMagazzinoPartenza", TabellaTestata = "tabTestateMagazzino", WhereDataCreaz = $"dataAgg < '{DateTime.Now.AddDays(-6):s}'" }
        };

        /// <summary>
        /// Only stores the arguments and builds the three services. No database or network access
        /// happens until Execute. The historical document list is a field initializer and is built
        /// before this body runs, which is why its date cutoffs are fixed at construction.
        /// </summary>
        public ChangeTrackingUpload(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier, CloudPortingType cloudPortingType = CloudPortingType.ChangeTracking)
        {
            _inizializzazioneServiceInstance = inizializzazioneServiceInstance;
            _optionManagerIdentifier = optionManagerIdentifier;
            _cloudPortingType = cloudPortingType;
            // All three services are given the same identifier instance that Execute later updates
            // with the thread type, the current version and the per-entity map.
            _changeTrackingPortingService = new ChangeTrackingPortingService(_optionManagerIdentifier);
            _bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(_optionManagerIdentifier);
            _optionManagerService = new OptionManagerService(_optionManagerIdentifier);
        }

        /// <summary>
        /// Runs one upload pass. The order of the steps is: read options, report the
        /// historical-document backlog, capture the current change-tracking version, upload each
        /// changed table, then persist the version. The version saved at the end is the one
        /// captured before the uploads. Changes made while the pass is running are therefore picked
        /// up again next time, not lost.
        /// </summary>
        public void Execute()
        {
            // Set before the test-mode check, so the thread type is Migration even when test mode
            // takes over the run.
            _optionManagerIdentifier.CtThreadType = CtThreadType.CtUp;

            // In test mode the normal upload never runs and no change-tracking version is read or
            // saved.
            if (TestZefiroMode())
                return;

            // Options are read again on every pass, so configuration changes apply from the next
            // Execute. When this flag is missing it counts as false, and ImportDatiStorici then
            // returns at once without counting or refreshing anything.
            _isAbilitaBackgroundPortingDocumenti = _optionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaBackgroundPortingDocumenti ?? false;
            // A missing setting defaults to a batch of 100 rows per refresh.
            _batchRowBackgroudPortingDocumenti = _optionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.BatchRowBackgroudPortingDocumenti ?? 100;
            // A missing setting defaults to an 80 percent CPU threshold.
            _sogliaServerCpuUsageBackgroudPortingDocumenti = _optionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.SogliaServerCpuUsageBackgroudPortingDocumenti ?? 80;
            // Taken from the server's last response, not from local configuration.
            _isStatusBackgroundPortingDocumentiRequested = _optionManagerIdentifier.CloudPortingActionResponse.IsStatusBackgroundPortingDocumentiRequested ?? false;
            // Runs before the version is captured and before any upload. It only counts rows and
            // reports the totals, so it changes no data. When the server did not request it, it
            // returns without any query.
            GetImportDatiStoriciStatus();

            // Cleared first so that, if the read below returns null, no value from an earlier pass
            // is carried into this one.
            _optionManagerIdentifier.ChangeTrackingCurrentVersion = null;
            // Read before the changed tables are listed and before any upload. This is the value
            // that is compared with the stored version and saved at the end of a successful
            // change-tracking pass.
            _optionManagerIdentifier.ChangeTrackingCurrentVersion = _changeTrackingPortingService?.GetChangeTrackingCurrentVersion();
            WriteDoubleLogInfo($"ChangeTrackingCurrentVersion: {_optionManagerIdentifier.ChangeTrackingCurrentVersion}.");

            // Both stored values are logged for diagnosis only. The stored last version is read
            // again from the service at the end of the pass, and the per-entity map is read again
            // just below.
            WriteDoubleLogInfo($"CHANGE_TRACKING_LAST_VERSION [tabImpostazioni]: {_changeTrackingPortingService?.GetChangeTrackingUploadLastVersion()}.");
            WriteDoubleLogInfo($"CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS [tabImpostazioni]: {_changeTrackingPortingService?.GetChangeTrackingUploadEntitaLastProcessedVersions()}.");
            // A stored map of entity to last processed version lets a pass that stopped midway
            // resume per entity. When nothing usable is stored, the deserialised value is null and
            // the map already on the identifier is kept.
            var entitaLastProcessedVersions = JsonConvert.DeserializeObject<Dictionary<string, long?>>(_changeTrackingPortingService?.GetChangeTrackingUploadEntitaLastProcessedVersions());
            if (entitaLastProcessedVersions != null)
            {
                // The stored map replaces the identifier's map as a whole, without merging. For
                // example, an old map holding tabClienti and tabArticoli, replaced by a stored map
                // holding only tabArticoli, leaves no entry for tabClienti.
                _optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions = entitaLastProcessedVersions;
            }

            // A fresh per-pass record list and timer. Porting services fill the list, and the loop
            // below marks its entries as synchronised.
            _inizializzazioneServiceInstance.ChangeTrackingRecordSincronizzati = new List<ChangeTrackingRecordSincronizzati>();
            // Stamped with the start time of this pass. Nothing else in this class reads it again.
            _inizializzazioneServiceInstance.TimerConteggi = DateTime.Now;
            // The list comes from the initialisation service for the configured porting type, not
            // from this class's private ChangedTables method. Its order is the order in which the
            // tables are uploaded below.
            List<string>? changededTablesResult = _inizializzazioneServiceInstance?.ChangedTables(_cloudPortingType);
            // Must run after ChangedTables. Rows it refreshes therefore belong to the next pass,
            // and the tables list used below is not changed by them.
            ImportDatiStorici();
            // The cache is loaded once for every table in the list, before any porting service
            // runs.
            InizializzazioneService.LoadCache(_optionManagerIdentifier, changededTablesResult, _bootstrapPortingUploadRestService);
            // Tables are handled one after another in list order. If a porting service throws, the
            // exception leaves Execute here. The remaining tables, the status reset, the clearing
            // of the per-entity map and the version save are then all skipped for this pass.
            foreach (string changededTableResult in changededTablesResult)
            {
                WriteDoubleLogInfo(string.Empty);
                WriteDoubleLogInfo($"┌───────────────────────────────────────┐");
                // PadRight(40) pads the opening bar, a space and the name to 40 characters, so
                // with the closing bar the line is 41 wide, like the borders of 39 dashes plus two
                // corners. For example, "│ tabAbi" is 8 characters and gets 32 spaces. A name
                // longer than 38 characters pushes the closing bar to the right.
                WriteDoubleLogInfo($"│ {changededTableResult}".PadRight(40) + "│");
                WriteDoubleLogInfo($"└───────────────────────────────────────┘");
                // Table names are matched exactly, including case, as change tracking reports
                // them. A table with no case here is skipped silently and still gets marked as
                // synchronised below.
                switch (changededTableResult)
                {
                    //Anagrafiche
                    case "PIZ_tabMenuFasceOrarie":
                        // Each case builds a new service for just this table and passes it the two
                        // shared objects, the table name and the porting type. No service instance
                        // is reused across tables or across passes.
                        new PIZTabMenuFasceOrariePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabCashMachine_LivelliPerCassa":
                        new TabCashMachineLivelliPerCassaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabGruppiMagazzini":
                        new TabGruppiMagazziniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateLotto":
                        new TabTestateLottoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabLoginUtenti":
                        new TabLoginUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabRegistrazioneIncassi":
                        new TabRegistrazioneIncassiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabRegistrazioneIvaCorrispettivi":
                        new TabRegistrazioneIvaCorrispettiviPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabRegistrazioneTestate":
                        new TabRegistrazioneTestatePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPersonale_Gruppi":
                        new TabPersonaleGruppiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPersonale_Presenze":
                        new TabPersonalePresenzePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateScontriniDigitali":
                        new TabTestateScontriniDigitaliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabIngredientiVariazioni":
                        new PIZTabIngredientiVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabFidelity_Regole":
                        new TabFidelityRegolePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabFidelity_Ricarica":
                        new TabFidelityRicaricaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabFidelity_Transazioni":
                        new TabFidelityTransazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabFidelity_TipoTransazione":
                        new TabFidelityTipoTransazionePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabFidelity_ModelloTessera":
                        new TabFidelityModelloTesseraPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPostazioni":
                        new TabPostazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabOpzioniNonClonabili":
                        new TabOpzioniNonClonabiliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabOpzioniDescrizione":
                        new TabOpzioniDescrizionePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabOpzioni":
                        new TabOpzioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPrezziVendita":
                        new TabPrezziVenditaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDestinazioni":
                        new TabDestinazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    // This name, like the other menu, ingredient and variation tables around it,
                    // is also in the list that ChangedTables removes when download is enabled.
                    case "PIZ_tabRegoleMenu":
                        new PIZTabRegoleMenuPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;
                    // PIZ_tabMenuFisso appears twice in the download exclusion list of
                    // ChangedTables. Contains makes the second entry redundant, but it shows up
                    // twice in the logged list.
                    case "PIZ_tabMenuFisso":
                        new PIZTabMenuFissoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabDettaglioStampaMenu":
                        new PIZTabDettaglioStampaMenuPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabTestateStampaMenu":
                        new PIZTabTestateStampaMenuPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_AreeCompetenzaPerEntita":
                        new PIZAreeCompetenzaPerEntitaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabAssociazioneVariazioni":
                        // Restaurant-only table. On other databases its changes are logged as
                        // discarded and not sent.
                        if (!_optionManagerIdentifier.IsRistorazioneDb)
                        {
                            WriteDoubleLogInfo($"RECORD SCARTATI perchè IsRistorazioneDb = {_optionManagerIdentifier.IsRistorazioneDb}");
                            // This break leaves only the switch. The loop then goes on to the
                            // marking step for this table, where nothing is found unless an entry
                            // for it already exists in the shared list.
                            break;
                        }
                        new PIZTabAssociazioneVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabImmaginiProdotti":
                        new TabImmaginiProdottiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDatiUlteriori_Dati":
                        new TabDatiUlterioriDatiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDatiUlteriori_datiPredefiniti":
                        new TabDatiUlterioriDatiPredefinitiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDatiUlteriori_DefinizioneDati":
                        new TabDatiUlterioriDefinizioneDatiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDatiUlteriori_Gruppi":
                        new TabDatiUlterioriGruppiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabVariazioniPrezziExtra":
                        // Restaurant-only table. Same skip rule as the other IsRistorazioneDb
                        // checks.
                        if (!_optionManagerIdentifier.IsRistorazioneDb)
                        {
                            WriteDoubleLogInfo($"RECORD SCARTATI perchè IsRistorazioneDb = {_optionManagerIdentifier.IsRistorazioneDb}");
                            break;
                        }
                        new PIZTabVariazioniPrezziExtraPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabVariazioni":
                        // Restaurant-only table. Same skip rule as the other IsRistorazioneDb
                        // checks.
                        if (!_optionManagerIdentifier.IsRistorazioneDb)
                        {
                            WriteDoubleLogInfo($"RECORD SCARTATI perchè IsRistorazioneDb = {_optionManagerIdentifier.IsRistorazioneDb}");
                            break;
                        }
                        new PIZTabVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;
                    case "PIZ_tabTipoVariazioni":
                        new PIZTabTipoVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabDettagliGruppiVariazioni":
                        new PIZTabDettagliGruppiVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabAssociazioneGruppiVariazioni":
                        new PIZTabAssociazioneGruppiVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabGruppiVariazioni":
                        new PIZTabGruppiVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabIngredienti":
                        new PIZTabIngredientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabGestioneDistinteBase":
                        new TabGestioneDistinteBasePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabBollettarioMagazzinoCausale":
                        new TabBollettarioMagazzinoCausalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabBuoni":
                        new PIZTabBuoniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabMagazziniCaratteristiche":
                        new TabMagazziniCaratteristichePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    // The label starts with "Piz_", not "PIZ_". The string switch compares
                    // ordinally, so only this exact spelling reaches the case. The same holds for
                    // the other labels with unusual casing, such as "tabcab" and
                    // "tabarticoli_varianti".
                    case "Piz_tabDettaglioSospesi":
                        new PIZTabDettaglioSospesiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "Piz_tabTestateSospesi":
                        new PIZTabTestateSospesiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabGruppiCategorie":
                        new PIZTabGruppiCategoriePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    // tabInfoDDT is also the last entry of the historical list. Rows re-queued
                    // there by RefreshDocumenti come back through this case on a later pass.
                    case "tabInfoDDT":
                        new TabInfoDdtPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;
                    case "tabValute_Cambi":
                        new TabValuteCambiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;
                    case "tabValute":
                        new TabValutePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabMiniComande_Dettaglio":
                        new PIZTabMiniComandeDettaglioPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabMiniComande":
                        new PIZTabMiniComandePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabTipologieConsegna":
                        new PIZTabTipologieConsegnaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabOrigini":
                        new PIZTabOriginiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_Chiusure_FondiCassaIniziali":
                        new PIZChiusureFondiCassaInizialiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_Chiusure_ConteggiCassetto":
                        new PIZChiusureConteggiCassettoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_Chiusure_Totali":
                        new PIZChiusureTotaliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_Chiusure_Incassi":
                        new PIZChiusureIncassiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_Chiusure_Testate":
                        new PIZChiusureTestatePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabAreeCompetenza":
                        new TabAreeCompetenzaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabUbicazioni":
                        new TabUbicazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabIndirizzi":
                        new PIZTabIndirizziPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabcab":
                        new TabCabPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;
                    case "tabAbi":
                        new TabAbiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabBancheClienti":
                        new TabBancheClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabAttivita":
                        new TabAttivitaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabCategorieAttivita":
                        new TabCategorieAttivitaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "TabProvenienza":
                        new TabProvenienzaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabZone":
                        new TabZonePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPortiSpedizione":
                        new TabPortiSpedizionePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabStagione_Periodicita":
                        new TabStagionePeriodicitaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabStagione_Anno":
                        new TabStagioneAnnoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabAspettoBeni":
                        new TabAspettoBeniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabColoreStatiTavolo":
                        new PIZTabColoreStatiTavoloPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabModificheComanda":
                        new PIZTabModificheComandaRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    // Four services run one after another for the same table name. The three
                    // services for specific settings run before the general one. An exception in
                    // any of them stops the ones after it. This table is also left out of the
                    // pending counts and does not on its own trigger the status reset below.
                    case "tabImpostazioni":
                        //Cloud migration
                        new TabImpostazioniVarianteProdottoLivelloPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        new TabImpostazioniDatiAziendaSoggettoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        new TabImpostazioniDatiAziendaSoggettoIndirizzoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        //Cloud migration
                        new TabImpostazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabPony":
                        new PIZTabPonyPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPersonale":
                        new TabPersonalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabUtenti":
                        new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabAliquoteIva":
                        new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabCasse":
                        new TabCassePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabCausali":
                        new TabCausaliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabStati":
                        new TabStatiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabProvince":
                        new TabProvincePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabComuni":
                        new TabComuniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "ModalitaIncasso":
                        new ModalitaIncassoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTipoPagamenti":
                        new TabTipoPagamentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabClienti":
                        new TabClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabVettori":
                        new TabVettoriPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "TabTipoListini":
                        new TabTipoListiniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabUM":
                        new TabUMPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabCategorie":
                        new TabCategoriePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabSottoCategorie":
                        new TabSottoCategoriePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "TabFamiglie":
                        new TabFamigliePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "TabSottoFamiglie":
                        new TabSottoFamigliePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabCategorie":
                        // Restaurant-only table. Same skip rule as the other IsRistorazioneDb
                        // checks.
                        if (!_optionManagerIdentifier.IsRistorazioneDb)
                        {
                            WriteDoubleLogInfo($"RECORD SCARTATI perchè IsRistorazioneDb = {_optionManagerIdentifier.IsRistorazioneDb}");
                            break;
                        }
                        new PIZTabCategoriePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabProduttori":
                        new TabProduttoriPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabArticoli":
                        new TabArticoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabPietanze":
                        // Restaurant-only table. Same skip rule as the other IsRistorazioneDb
                        // checks.
                        if (!_optionManagerIdentifier.IsRistorazioneDb)
                        {
                            WriteDoubleLogInfo($"RECORD SCARTATI perchè IsRistorazioneDb = {_optionManagerIdentifier.IsRistorazioneDb}");
                            break;
                        }
                        new PIZTabPietanzePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabAnagraficaGruppiVarianti":
                        new TabAnagraficaGruppiVariantiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabAnagraficaVarianti":
                        new TabAnagraficaVariantiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabarticoli_varianti":
                        new TabArticoliVariantiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabBarcode":
                        new TabBarcodePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabMagazzini":
                        new TabMagazziniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabBollettari":
                        new TabBollettariPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabSale":
                        new PIZTabSalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "PIZ_tabTavoli":
                        new PIZTabTavoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "TabArticoliFornitori":
                        new TabArticoliFornitoriPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "TabPrezziAcquisto":
                        new TabPrezziAcquistoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateOrdiniCliente":
                        new TabTestateOrdiniClientePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioOrdiniCliente":
                        new TabDettaglioOrdiniClientePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateOrdiniFornitore":
                        new TabTestateOrdiniFornitorePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioOrdiniFornitore":
                        new TabDettaglioOrdiniFornitorePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    // The receipt, invoice, receipt-note, pre-bill and warehouse tables from here
                    // down are the ones in the historical list. Rows that RefreshDocumenti touched
                    // are uploaded through these cases once change tracking reports them.
                    case "tabTestateScontrini":
                        new TabTestateScontriniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioScontrini":
                        new TabDettaglioScontriniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPagamentiScontriniBackOffice":
                        new TabPagamentiScontriniBackOfficePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateFatture":
                        new TabTestateFatturePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioFatture":
                        new TabDettaglioFatturePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabScadenzePagamenti":
                        new TabScadenzePagamentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateRicevute":
                        new TabTestateRicevutePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioRicevute":
                        new TabDettaglioRicevutePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPagamentiRicevute":
                        new TabPagamentiRicevutePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestatePreconti":
                        new TabTestatePrecontiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioPreconti":
                        new TabDettaglioPrecontiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabPagamentiPreconti":
                        new TabPagamentiPrecontiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabTestateMagazzino":
                        new TabTestateMagazzinoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioMagazzino":
                        new TabDettaglioMagazzinoPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabFidelity_Tessere":
                        new TabFidelityTesserePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabRiepilogoAliquoteFattura":
                        new TabRiepilogoAliquoteFatturaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    // Quote tables have no entry in the historical list, so old quotes are
                    // uploaded only when change tracking reports them and are never re-queued by
                    // ImportDatiStorici.
                    case "tabTestatePreventivi":
                        new TabTestatePreventiviPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;

                    case "tabDettaglioPreventivi":
                        new TabDettaglioPreventiviPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(changededTableResult, _cloudPortingType);
                        break;
                }
                // The table is marked synchronised only if a porting service added an entry for
                // it. Entries for tables without a service are never created.
                ChangeTrackingRecordSincronizzati? dr = _inizializzazioneServiceInstance.ChangeTrackingRecordSincronizzati.FirstOrDefault(x => x.NomeTabellaDue == changededTableResult);
                if (dr != null)
                {
                    // The mark is made on the shared list, so it is visible to any code that reads
                    // the list later through the initialisation service.
                    dr.StatoSincronizzazioneType = StatoSincronizzazioneType.Sincronizzato;
                    // Clearing the next-check time leaves no retry scheduled on this entry.
                    dr.ProssimoControlloDateTime = null;
                }
            }

            // The upload status is reset only when a table other than tabImpostazioni was
            // processed, matching the per-table counts, which also leave tabImpostazioni out.
            if (changededTablesResult.Any(x => x != "tabImpostazioni"))
            {
                // For example, a list of only tabImpostazioni skips this call, while
                // tabImpostazioni plus tabClienti makes it. An empty list skips it as well. This
                // is the same server call that ChangedTables uses to send the per-table counts as
                // JSON, here given null.
                _bootstrapPortingUploadRestService.VelroVelCloudPortingChangeTrackingUploadStatus(null);
            }

            // Versions are persisted only for change-tracking porting. Other porting types leave
            // the stored versions unchanged.
            if (_cloudPortingType == CloudPortingType.ChangeTracking)
            {
                // Reached only when every table finished without an exception. The per-entity
                // resume map is then emptied, so the next pass starts from the global version. If
                // the pass throws earlier, the map stays and the next pass resumes from it.
                _changeTrackingPortingService.SaveChangeTrackingUploadEntitaLastProcessedVersions(string.Empty);

                //Riallinemento CurrentVersion
                if (_changeTrackingPortingService?.GetChangeTrackingUploadLastVersion() != _optionManagerIdentifier.ChangeTrackingCurrentVersion)
                {
                    // Writes only when the values differ. For example, a stored version of 1200
                    // and a captured version of 1350 saves 1350, while equal values cause no
                    // write. A captured null that differs from a stored value is passed to the
                    // save as null.
                    WriteDoubleLogInfo($"CHANGE_TRACKING_LAST_VERSION: {_optionManagerIdentifier.ChangeTrackingCurrentVersion}. Aggiorno tabImpostazioni CHANGE_TRACKING_LAST_VERSION.");
                    _changeTrackingPortingService?.SaveChangeTrackingCurrentVersion(_optionManagerIdentifier.ChangeTrackingCurrentVersion);
                }
                // Logged only for the change-tracking porting type. Other types end the pass
                // without a closing line.
                WriteDoubleLogInfo($"FINE ChangeTracking.");
            }
        }

        /// <summary>
        /// Builds the list of changed tables, filtered by configuration. Document tables are
        /// dropped when document import is disabled. Tables owned by the download side are dropped
        /// when download is enabled. If both flags are set, only the document filter applies.
        /// </summary>
        private List<string> ChangedTables()
        {
            // Missing settings count as false for both flags, which leads to the last branch below
            // and an unfiltered list.
            var disabilitaImportDocumenti = _optionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.DisabilitaImportDocumenti ?? false;
            var isAbilitaDownload = _optionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownload ?? false;
            List<string>? changededTablesResult = null;

            // Checked first, so when both flags are set the download exclusion list is not applied
            // and the restaurant tables listed there stay in the result.
            if (disabilitaImportDocumenti)
            {
                // Distinct keeps the first occurrence of each name in the order returned, so the
                // result keeps the order of the service's list with duplicate table names removed.
                changededTablesResult = _changeTrackingPortingService?.GetChangededTables(_cloudPortingType).Where(x => x.TipoTabella != "TestataDocumento" && x.TipoTabella != "DettaglioDocumento").Select(x => x.TabellaDue).Distinct().ToList();
            }
            else if (isAbilitaDownload)
            {
                // When download is enabled, these tables come from the cloud and are not sent back
                // up. A name listed twice does no harm because the check is a Contains.
                var tabelleNonGestiteInUpload = new List<string>()
                {
                    "PIZ_tabPietanze",
                    "PIZ_tabVariazioni",
                    "PIZ_tabVariazioniPrezziExtra",
                    "PIZ_tabTipoVariazioni",
                    "PIZ_tabCategorie",
                    "PIZ_tabGruppiVariazioni",
                    "PIZ_tabAssociazioneGruppiVariazioni",
                    "PIZ_tabAssociazioneVariazioni",
                    "PIZ_tabDettagliGruppiVariazioni",
                    "PIZ_tabLayoutStampePers",
                    "PIZ_tabMenuFisso",
                    "PIZ_tabPietanzeGiacenzaLight",
                    "PIZ_tabTestateListini",
                    "PIZ_tabTestateStampaMenu",
                    "PIZ_tabCategorieFasceOrarie",
                    "PIZ_tabGruppiCategorie",
                    "PIZ_tabIngredienti",
                    "PIZ_tabIngredientiVariazioni",
                    "PIZ_tabPietanzeUpCrossSelling",
                    "PIZ_tabRegoleMenu",
                    "PIZ_tabMenuFisso",
                    "PIZ_tabDettaglioStampaMenu"
                };

                // The joined text is only logged, and it includes the repeated name in the list.
                string joined = string.Join(", ", tabelleNonGestiteInUpload);
                WriteDoubleLogInfo($"DOWNLOAD ABILITATO non gestisco in UPLOAD le seguenti tabelle: {joined}");

                // Contains on a list of strings compares exactly, including case, so a reported
                // name that differs from an entry only by case is not excluded.
                changededTablesResult = _changeTrackingPortingService?.GetChangededTables(_cloudPortingType).Where(x => !tabelleNonGestiteInUpload.Contains(x.TabellaDue)).Select(x => x.TabellaDue).Distinct().ToList();
            }
            else
            {
                // No filter: every table reported as changed for this porting type is kept, once
                // each.
                changededTablesResult = _changeTrackingPortingService?.GetChangededTables(_cloudPortingType).Select(x => x.TabellaDue).Distinct().ToList();
            }

            //Gestione delle tabelle nPos a livello di impianto (libreria)
            List<ChangeTrackingTableStatusObject>? changeTrackingTableStatusObjects = new List<ChangeTrackingTableStatusObject>();
            // One count query per table, so a long list means as many round trips to the database
            // before the status is sent.
            foreach (string? item in changededTablesResult)
            {
                // tabImpostazioni is left out of the per-table counts reported to the server.
                if (item != "tabImpostazioni")
                {
                    // A new context is opened for each table and disposed after its count, so no
                    // connection is held across tables.
                    using (var context = GlobalSettings.GetVelroVelLegacyContext())
                    {
                        // Read inside the loop, so it is read once per table; the same stored
                        // version is the lower bound of every count in this pass.
                        object lastVersion = _optionManagerService.CHANGE_TRACKING_LAST_VERSION.OptionValue;
                        // Counts pending changes since the stored last version, ignoring changes
                        // written with a change-tracking context. The table name is bracket-quoted
                        // with "]" doubled so it stays a single identifier, while the version goes
                        // in as a parameter. A missing stored version is passed as DBNull.
                        Int32? countRaw = context.Database.SqlQuery<Int32>($"DECLARE @syschangeversion bigint = @lastVersion SELECT COUNT(*) FROM CHANGETABLE(CHANGES dbo.[{item?.Replace("]", "]]")}], @syschangeversion) AS CT WHERE SYS_CHANGE_CONTEXT IS NULL", new SqlParameter("@lastVersion", lastVersion ?? DBNull.Value)).FirstOrDefault();
                        // FirstOrDefault on a query returning Int32 yields 0 when no row comes
                        // back. The value is therefore present, and a table with no pending
                        // changes is still listed with a count of 0.
                        if (countRaw.HasValue)
                        {
                            changeTrackingTableStatusObjects.Add(new ChangeTrackingTableStatusObject() { NomeTabellaDue = item, RecordDaSincronizzareCount = countRaw.Value });
                        }
                    }
                }
            }

            // Serialised even when the list is empty. The text is then "[]" and serves only the
            // log line below.
            var json = JsonConvert.SerializeObject(changeTrackingTableStatusObjects);

            // The status is sent only when at least one table was counted, so a run with nothing
            // to do does not overwrite it with an empty list.
            if (changeTrackingTableStatusObjects.Any())
            {
                // Sends the per-table counts as JSON, for example
                // [{"NomeTabellaDue":"tabClienti","RecordDaSincronizzareCount":12}], with one item
                // per counted table.
                _bootstrapPortingUploadRestService.VelroVelCloudPortingChangeTrackingUploadStatus(json);
            }

            // The figure is the number of distinct tables, not rows. For example, three changed
            // tables log "Modifiche da processare: 3." whatever their row counts.
            WriteDoubleLogInfo(changededTablesResult.Any() ? $"Modifiche da processare: {changededTablesResult.Count}." : "Modifiche da processare: 0.");
            // Logs the JSON of per-table counts. It omits tabImpostazioni, so it can list fewer
            // tables than the count logged above.
            WriteDoubleLogInfo(changededTablesResult.Any() ? $"Modifiche da processare: {json}." : "Modifiche da processare: 0.");
            // The returned list still contains tabImpostazioni. That table is left out of the
            // counts only.
            return changededTablesResult;
        }

        /// <summary>
        /// Counts rows older than the cutoff that have no cloud id for the current store. The same
        /// filters are used by RefreshDocumenti, so a count above zero means a refresh will find
        /// rows. Detail tables are matched through their header table's store column.
        /// </summary>
        private int CountDocumentiToRefresh(PortingDatiStoriciObject portingDatiStoriciObject)
        {
            // The null-conditional access on the argument means a null entry yields empty names in
            // the log and in the SQL text.
            WriteDoubleLogInfo("Verifico quanti record non sono sincronizzati per la tabella " + portingDatiStoriciObject?.TabellaDue + ".");

            //where di IdCloud
            string whereIdCloud = null;
            // Entries that set WhereIdCloud replace this default. For example, receipts need both
            // IdCloud and IdCloudPreconto to be null before they are counted.
            whereIdCloud = portingDatiStoriciObject?.WhereIdCloud ?? "IdCloud IS NULL";

            // Read on every call. Because RefreshDocumenti reads the store id on its own, the
            // count and the refresh that follows each use the value stored at their own call.
            int idMagazzinoCorrente = _optionManagerService.IdMagazzinoCorrente.OptionValue;
            WriteDoubleLogInfo($"IdMagazzinoCorrente -> {idMagazzinoCorrente}");
            // Built only to get the connection string. This method works on its own ADO.NET
            // connection, separate from the contexts used elsewhere in this class.
            BaseDALService _baseDALServiceInstance = new BaseDALService(_optionManagerIdentifier);

            using (SqlConnection sourceConnection =
            new SqlConnection(_baseDALServiceInstance.ConnectionString))
            {
                // The connection is opened here and closed by the using block when the method
                // returns or throws.
                sourceConnection.Open();
                using (var commandSourceData = sourceConnection.CreateCommand())
                {
                    // COUNT over large document tables can be slow, so the command waits up to 300
                    // seconds instead of the ADO.NET default.
                    commandSourceData.CommandTimeout = 300;

                    // A null header table marks the entry as a header. Its own store column
                    // filters the rows, so no subquery is needed.
                    if (portingDatiStoriciObject?.TabellaTestata == null)
                    {
                        // No SQL parameters are used; every part is inserted into the text. For
                        // the first entry and a store id of 7, the statement counts
                        // tabTestateScontrini rows where IdCloud and IdCloudPreconto are both
                        // null, DataCreaz is before the cutoff, and idMagazzino = 7.
                        commandSourceData.CommandText = $@" 
                        SELECT COUNT(*)
                        FROM {portingDatiStoriciObject?.TabellaDue} 
                        WHERE {whereIdCloud} AND {portingDatiStoriciObject?.WhereDataCreaz} AND {portingDatiStoriciObject?.ChiaveMagazzinoDue} = {idMagazzinoCorrente}";
                    }
                    else
                    {
                        // The store filter is applied to the header table and the other filters to
                        // the detail rows. For example, tabDettaglioFatture is counted for rows
                        // whose IdTestata belongs to a tabTestateFatture row with
                        // idMagazzinoPartenza = 7, and whose own IdCloud is null and own DataCreaz
                        // is before the cutoff.
                        commandSourceData.CommandText = $@" 
                        SELECT COUNT(*)
                        FROM {portingDatiStoriciObject?.TabellaDue} 
                        WHERE {whereIdCloud} AND {portingDatiStoriciObject?.WhereDataCreaz} AND
                                IdTestata IN (  SELECT {portingDatiStoriciObject?.ChiaveTabellaDue} 
                                                FROM {portingDatiStoriciObject?.TabellaTestata} 
                                                WHERE {portingDatiStoriciObject?.ChiaveMagazzinoDue} = {idMagazzinoCorrente}) ";
                    }

                    commandSourceData.CommandType = CommandType.Text;
                    // The direct cast relies on SQL Server COUNT(*) returning an int. A value
                    // above int range would need COUNT_BIG and a long here.
                    var countRigheDaCancellare = (int)commandSourceData.ExecuteScalar();
                    // Both a zero and a positive count are logged, so every table visited during a
                    // status run or an import run leaves a line in the log.
                    WriteDoubleLogInfo($"Per la tabella {portingDatiStoriciObject?.TabellaDue} devono ancora essere sincronizzati {countRigheDaCancellare} record.");
                    // Returns 0 when no row matches. Callers treat any value above 0 as work to
                    // do.
                    return countRigheDaCancellare;
                }
            }
        }

        /// <summary>
        /// Re-queues one batch of old, unsynchronised rows. Each selected row gets a no-op update
        /// that sets its key to itself. This produces a change-tracking entry without altering any
        /// data, so the next change-tracking pass uploads the row like a fresh change. A row leaves
        /// the selection only once its IdCloud filter stops matching.
        /// </summary>
        private void RefreshDocumenti(PortingDatiStoriciObject portingDatiStoriciObject)
        {
            // Logs the batch size together with the table, so the log shows how many rows at most
            // the batch could touch.
            WriteDoubleLogInfo($"Refresh dati storici per la tabella {portingDatiStoriciObject?.TabellaDue} con un batch da {_batchRowBackgroudPortingDocumenti} righe -> START");

            //where di IdCloud
            string whereIdCloud = null;
            // Same default and overrides as in CountDocumentiToRefresh, which keeps the refresh
            // selecting exactly the rows the count reported.
            whereIdCloud = portingDatiStoriciObject?.WhereIdCloud ?? "IdCloud IS NULL";

            // Read again instead of taken from the preceding count, so both methods filter on the
            // same stored option.
            int idMagazzinoCorrente = _optionManagerService.IdMagazzinoCorrente.OptionValue;
            WriteDoubleLogInfo($"IdMagazzinoCorrente -> {idMagazzinoCorrente}");
            BaseDALService _baseDALServiceInstance = new BaseDALService(_optionManagerIdentifier);

            using (SqlConnection sourceConnection =
            new SqlConnection(_baseDALServiceInstance.ConnectionString))
            {
                // Each batch opens its own connection, separate from the one the count used just
                // before.
                sourceConnection.Open();
                using (var commandSourceData = sourceConnection.CreateCommand())
                {
                    // Allows up to 900 seconds because a batch runs one UPDATE per row inside a
                    // single transaction. For example, 100 rows means 100 statements before the
                    // COMMIT.
                    commandSourceData.CommandTimeout = 900;

                    // For a header entry with a batch of 100 and store 7, for example
                    // tabTestateFatture, the cursor takes up to 100 idTestata values with
                    // idMagazzinoPartenza = 7, IdCloud null and DataCreaz before the cutoff. It
                    // then runs one self-assigning update per value. The declared T-SQL variable
                    // is named after the key column and typed int. The select has no ORDER BY, so
                    // SQL Server chooses which rows make up the batch.
                    if (portingDatiStoriciObject?.TabellaTestata == null)
                    {
                        // Header tables: rows are picked directly by their own store column. The
                        // STATIC cursor works on a snapshot of the TOP N keys, so the updates it
                        // performs do not change the set being iterated.
                        commandSourceData.CommandText = $@" 
                                            BEGIN TRAN SyncToolICT

                                                DECLARE @{portingDatiStoriciObject?.ChiaveTabellaDue} int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                SELECT TOP {_batchRowBackgroudPortingDocumenti} {portingDatiStoriciObject?.ChiaveTabellaDue} 
                                                FROM {portingDatiStoriciObject?.TabellaDue} 
                                                WHERE {portingDatiStoriciObject?.ChiaveMagazzinoDue} = {idMagazzinoCorrente} 
                                                        and {whereIdCloud}
                                                        and {portingDatiStoriciObject?.WhereDataCreaz}

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @{portingDatiStoriciObject?.ChiaveTabellaDue}

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update {portingDatiStoriciObject?.TabellaDue} set {portingDatiStoriciObject?.ChiaveTabellaDue} = {portingDatiStoriciObject?.ChiaveTabellaDue} where {portingDatiStoriciObject?.ChiaveTabellaDue} = @{portingDatiStoriciObject?.ChiaveTabellaDue}
                                                    FETCH NEXT FROM db_cursor INTO @{portingDatiStoriciObject?.ChiaveTabellaDue}
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor                   
                                                
                                            COMMIT TRAN SyncToolICT";
                    }
                    else
                    {
                        // Detail tables: rows have no store column of their own here. They are
                        // picked through their header, keeping only IdTestata values whose header
                        // row belongs to the current store.
                        commandSourceData.CommandText = $@" 
                                            BEGIN TRAN SyncToolICT

                                                DECLARE @{portingDatiStoriciObject?.ChiaveTabellaDue} int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                SELECT TOP {_batchRowBackgroudPortingDocumenti} {portingDatiStoriciObject?.ChiaveTabellaDue} 
                                                FROM {portingDatiStoriciObject?.TabellaDue} 
                                                WHERE {whereIdCloud} AND
                                                      {portingDatiStoriciObject?.WhereDataCreaz} AND
                                                      IdTestata IN (SELECT {portingDatiStoriciObject?.ChiaveTabellaDue} 
                                                                    FROM {portingDatiStoriciObject?.TabellaTestata} 
                                                                    WHERE {portingDatiStoriciObject?.ChiaveMagazzinoDue} = {idMagazzinoCorrente})  

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @{portingDatiStoriciObject?.ChiaveTabellaDue}

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update {portingDatiStoriciObject?.TabellaDue} set {portingDatiStoriciObject?.ChiaveTabellaDue} = {portingDatiStoriciObject?.ChiaveTabellaDue} where {portingDatiStoriciObject?.ChiaveTabellaDue} = @{portingDatiStoriciObject?.ChiaveTabellaDue}
                                                    FETCH NEXT FROM db_cursor INTO @{portingDatiStoriciObject?.ChiaveTabellaDue}
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor   

                                            COMMIT TRAN SyncToolICT
                                                ";
                    }

                    // In the detail branch the cursor returns idTestata from detail rows and the
                    // update matches on that same column. Each fetched value therefore updates
                    // every detail row of that header, including rows outside the date and IdCloud
                    // filters. A header with several matching detail rows is fetched, and its rows
                    // updated, once per matching row.
                    commandSourceData.CommandType = CommandType.Text;
                    // The full SQL text is logged so the exact batch that ran can be reproduced
                    // from the log.
                    WriteDoubleLogInfo("Query refresh -> " + commandSourceData.CommandText);
                    // The number of affected rows is not read. Whether more rows remain is decided
                    // by CountDocumentiToRefresh on a later pass. Rows stay selectable until their
                    // upload sets the IdCloud columns the filter checks.
                    commandSourceData.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Feeds old documents back into change tracking, a little at a time, only when the queue
        /// is empty and the server is not busy. It runs after the changed-table list has been read,
        /// so rows refreshed here are uploaded on the following run, not this one.
        /// </summary>
        private void ImportDatiStorici()
        {
            // When disabled, nothing is counted or refreshed. The status report in
            // GetImportDatiStoriciStatus depends on a separate flag from the server and can still
            // run.
            if (!_isAbilitaBackgroundPortingDocumenti)
                return;

            // Nothing new is queued while any document header or detail table still has pending
            // changes. This keeps the backlog from growing faster than it is uploaded.
            if (_changeTrackingPortingService?.GetChangededTables(_cloudPortingType)
                ?.Where(x => x.TipoTabella == "TestataDocumento" || x.TipoTabella == "DettaglioDocumento")?.Select(x => x.TabellaDue)?.Distinct().Any() ?? false)
            {
                // This check queries the changed tables again rather than reusing the list from
                // Execute, and it returns before the CPU reading and before any count query.
                WriteDoubleLogInfo("PORTING DATI STORICI - REFRESH DATI -> Ci sono documenti da importare, non ne aggiungo altri. Aspetto il prossimo giro.");
                return;
            }

            // The start and stop lines frame only runs that pass the pending-document check.
            WriteDoubleLogInfo("PORTING DATI STORICI - REFRESH DATI -> START");

            // Starts as null so that a failed or empty reading can be told apart from a real value
            // before it is replaced by 0.
            float? currentCpuUsage = null;
            // A failure to read the server CPU load is logged, not rethrown, so a missing metric
            // never blocks the upload.
            try { currentCpuUsage = _bootstrapPortingUploadRestService?.GetServerCurrentCpuUsage(); }
            catch (Exception ex) { WriteDoubleLogInfo($"NON SONO RIUSCITO A RECUPERARE il 'server current CPU usage' {ex}"); }
            // An unknown load counts as 0. The refresh then goes ahead as if the server were idle.
            if (currentCpuUsage == null)
                currentCpuUsage = 0;

            // The threshold is inclusive and defaults to 80. A reading of exactly 80 still allows
            // a batch, while 80.1 skips it until the next run.
            if (currentCpuUsage <= _sogliaServerCpuUsageBackgroudPortingDocumenti)
            {
                // Walks the list in its declared order and counts each table until the first one
                // with rows. For example, if the three receipt tables count 0, 0 and 40, the
                // receipt-payment table gets a batch and the invoice tables are not counted in
                // this run.
                foreach (PortingDatiStoriciObject item in PortingDatiStoriciObjects)
                {
                    // Each call opens its own connection and runs a COUNT with a 300-second
                    // timeout. In the worst case, when only the last table has rows, 16 count
                    // queries run before one refresh.
                    if (CountDocumentiToRefresh(item) > 0)
                    {
                        // An exception from the refresh, such as a timeout, leaves
                        // ImportDatiStorici and Execute before the cache load and the uploads.
                        RefreshDocumenti(item);
                        // Only one batch from one table per run, whatever the other tables hold.
                        break;
                    }
                }
            }
            else
            {
                // Logged instead of refreshing. The counts are not run in this case, so an
                // overloaded server gets no extra queries from this method.
                WriteDoubleLogInfo("PORTING DATI STORICI - SERVER SOVRACCARICO  - ASPETTO IL PROSSIMO GIRO");
            }

            WriteDoubleLogInfo("PORTING DATI STORICI - REFRESH DATI -> STOP");

        }

        /// <summary>
        /// Runs only when the server asked for it in its last response. It counts every table in
        /// PortingDatiStoriciObjects, which costs one COUNT query per table.
        /// </summary>
        private void GetImportDatiStoriciStatus()
        {
            // Set in Execute from the server's last response, so the server decides on which pass
            // this report is produced.
            if (!_isStatusBackgroundPortingDocumentiRequested)
                return;

            // Collects only tables with pending rows. Tables with none are left out, not reported
            // with 0.
            List<PortingDatiStoriciStatus> portingDatiStoriciStatuses = new();
            // Every one of the 16 entries is counted on each requested run, with no early stop,
            // unlike ImportDatiStorici.
            foreach (PortingDatiStoriciObject item in PortingDatiStoriciObjects)
            {
                // Uses the same filters as the refresh, so the reported figure is the number of
                // rows that refreshes still have to go through for that table.
                int righeDaImportare = CountDocumentiToRefresh(item);
                if (righeDaImportare > 0)
                {
                    // DateTime.Now is read for each entry, so the timestamps in one report can
                    // differ slightly from table to table.
                    portingDatiStoriciStatuses.Add(new PortingDatiStoriciStatus() { TabellaDue = item?.TabellaDue, RigheDaImportare = righeDaImportare, DataRecuperoDato = DateTime.Now });
                }
            }

            // Only tables with pending rows are reported. When none remain, null is sent, so the
            // server-side status is cleared rather than left stale.
            _bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingStatusBackgroundPortingDocumenti(portingDatiStoriciStatuses.Any() ? JsonConvert.SerializeObject(portingDatiStoriciStatuses) : null);
        }

        /// <summary>
        /// Developer-only test mode. When active, it sends the configured number of synthetic
        /// documents and returns true so that Execute skips the real upload.
        /// </summary>
        private bool TestZefiroMode()
        {
            // Prepended to the test-mode log lines so they stand apart from normal upload
            // messages.
            string prefix = "TEST MODE ZEFIRO => ";
            // Null-conditional access at every level means that any missing configuration section
            // leaves test mode off and the normal pass runs.
            _isAttivaZefiroTestMode = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.ZefiroTestMode?.IsAttivaTestMode ?? false;
            if (_isAttivaZefiroTestMode)
            {
                // Read only when test mode is on. A missing section gives null, and null passes
                // the host check below.
                string? webApi = _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.WebApiAddress;
                // The check below uses Contains, an ordinal substring match, so the configured
                // address only has to include one of these three fragments anywhere.
                string isn1 = "sviluppo1.webapicloud.example";
                string isn2 = "sviluppo2.webapicloud.example";
                string isn3 = "sviluppo3.webapicloud.example";

                // Refuses to run against any address other than the listed development hosts. An
                // unset address passes this check.
                if (webApi != null && !webApi.Contains(isn1) && !webApi.Contains(isn2) && !webApi.Contains(isn3))
                {
                    // Logged in a box so the refusal stands out in the log before the exception is
                    // thrown.
                    string errore = "LA MODALITA' ZefiroTestMode FUNZIONA SOLO CON GLI AMBIENTI DI SVILUPPO";
                    WriteDoubleLogInfo(string.Empty);
                    WriteDoubleLogInfo($"┌────────────────────────────────────────────────────────────────────────┐");
                    WriteDoubleLogInfo($"│ {errore} │");
                    WriteDoubleLogInfo($"└────────────────────────────────────────────────────────────────────────┘");
                    // Thrown before any test document is sent. The exception leaves Execute after
                    // the thread type is set and before options are read or any version is
                    // touched.
                    throw new FwkException(FwkUserMessage.ErroreGenerico, errore);
                }

                // Read after the host check, so a refused environment never gets as far as reading
                // the test type.
                _zefiroTestModeType = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.ZefiroTestMode?.ZefiroTestModeType ?? default;
                // The iteration count defaults to 1 when not configured.
                _zefiroTestModeNumeroIterazioni = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.ZefiroTestMode?.NumeroIterazioni ?? 1;

                // The numeric value of the type is cast to int and turned back into its name only
                // for the log line.
                WriteDoubleLogInfo(prefix + "_zefiroTestModeType:" + GetNameFromValue<ZefiroTestModeType>((int)_zefiroTestModeType));

                // A type without a case here sends nothing, and the method still returns true
                // below.
                switch (_zefiroTestModeType)
                {
                    case ZefiroTestModeType.RandomInsUpdDel:
                        // Each iteration sends one new document with three rows. For example,
                        // NumeroIterazioni = 5 creates 5 documents and 15 rows. All ids are fixed,
                        // so they must exist on the target environment.
                        for (int i = 0; i < _zefiroTestModeNumeroIterazioni; i++)
                        {
                            // Iterations are logged from 1, so the last line shows the configured
                            // count; for example, 5 iterations end with "Iterazione n°5".
                            WriteDoubleLogInfo($"{prefix}Iterazione n°{i + 1}");
                            // Each call sends one insert with the current time as document date.
                            // The calls go one after another with no pause, and an exception from
                            // any call stops the loop and leaves Execute.
                            _bootstrapPortingUploadRestService.MovimentoMagazzinoinsUpdDel(new MovimentoMagazzinoDtoIudSave
                            {
                                IudOperationType = IudOperationType.Insert,
                                Id = -1, //non necessario in caso di insert
                                NumeroDocumento = -1, //non obbligatorio
                                TipoDocumentoCausaleDocumentoId = (long)TemplateDocumentoType.DocumentoTrasportoAttivo,
                                SoggettoId = 553029,
                                MagazzinoId = 1348,
                                MagazzinoSecondarioId = 1357,
                                SezionaleId = 373,
                                ValutaId = 1,//l'id della valuta utilizzato per i calcoli di testata in valuta di stampa e per la valutaOrigine di tutti gli importi di riga
                                ValutaGiornaleId = 1, //la stessa di ValutaId
                                RecuperoPrezzoListinoType = RecuperoPrezzoListinoType.ListinoVendita,
                                RecuperoPrezzoType = RecuperoPrezzoType.CondizioniDocumento,
                                DataOraDocumento = DateTime.Now,
                                MovimentoMagazzinoDettagliDtoSave = new List<MovimentoMagazzinoDettaglioDtoIudSave>
                                {
                                    new MovimentoMagazzinoDettaglioDtoIudSave(){ IudOperationType = IudOperationType.Insert, ProdottoId =  634741,  UnitaMisuraId = 23, Quantita = 1, ImpostaId = 4, DescrizioneArticolo = "A" },
                                    new MovimentoMagazzinoDettaglioDtoIudSave(){ IudOperationType = IudOperationType.Insert, ProdottoId =  634667,  UnitaMisuraId = 23, Quantita = 2, ImpostaId = 4, DescrizioneArticolo = "B" },
                                    new MovimentoMagazzinoDettaglioDtoIudSave(){ IudOperationType = IudOperationType.Insert, ProdottoId =  634672,  UnitaMisuraId = 23, Quantita = 3, ImpostaId = 4, DescrizioneArticolo = "C" }
                                }
                            });
                        }
                        break;
                    // No action for this type. Selecting it only replaces the normal pass.
                    case ZefiroTestModeType.DeleteBackgroud:
                        break;
                    // No action for this type either. The normal pass is still skipped because the
                    // method returns true after the switch.
                    case ZefiroTestModeType.DELETE100IdCloudNull:
                        break;
                }

                // Any active test mode returns true, so the normal upload is skipped even when the
                // selected type sends nothing.
                return true;
            }
            // Returned only when test mode is off, which lets Execute go on with the normal
            // upload.
            return false;
        }
    }
}
