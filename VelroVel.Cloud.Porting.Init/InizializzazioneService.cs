/*
 * Runs the startup sequence that prepares the porting service for an upload, document-upload or
 * download cycle, and reports which tables hold pending changes. Each Inizializzazione method
 * reloads the configuration and stops early, returning false, when its mode is disabled, blocked
 * or a gate step fails. Otherwise it runs the steps in a fixed order: auto-update, compatibility
 * check, parameters, bootstrap, SQL scripts, stopping DueCoreWpf, user load, scheduled task, web
 * API calls and validations, then refresh steps specific to the mode. All steps share
 * OptionManagerIdentifier, which is rebuilt from the fresh config only while IsProgramRestarted is
 * true. Progress and failures leave the class only through the three logging events.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using VelroVel.AutoUpdater;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Entities;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using Task = Microsoft.Win32.TaskScheduler.Task;
 
namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        /// <summary>
        /// Both REST client fields are public. InviaConteggiAlServer and ChangedTables call the
        /// upload client without a null check, so it must be assigned before either of them runs.
        /// </summary>
        public BootstrapPortingUploadRestService _bootstrapPortingUploadRestService;
        /// <summary>
        /// The download client is created here only in the idle branch of InizializzazioneDownload,
        /// and only when IdleModeCount is zero.
        /// </summary>
        public BootstrapPortingDownloadRestService _bootstrapPortingDownloadRestService;

        private const string DueCoreDirectoryPath = "c:\\SELVARIO\\DUE.CORE\\";
        private bool IsRunningSynctoolScript;
        private bool IsRunningDatabaseDueScript;
        /// <summary>
        /// This prefix tags the statement that follows it with a change-tracking context.
        /// ChangedTables counts only rows WHERE SYS_CHANGE_CONTEXT IS NULL, so writes made with
        /// this prefix are left out of the pending counts. The text ends at the WITH clause, so the
        /// caller must append exactly one DML statement.
        /// </summary>
        public const string ContextChangeTracking = "\nDECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting'); \nWITH CHANGE_TRACKING_CONTEXT(@context) ";

        /// <summary>
        /// This value is read once in the constructor and passed as the bool of every log tuple
        /// raised by this class.
        /// </summary>
        public bool AbilitaDownloadMassivo { get; set; }
        /// <summary>
        /// While this is true, both init methods rebuild OptionManagerIdentifier from the freshly
        /// loaded config and terminate DueCoreWpf processes. When it is false, the identifier and
        /// its state from the previous cycle are kept.
        /// </summary>
        public bool IsProgramRestarted { get; set; } = true;
        private bool WasIdleMode { get; set; } = true;
        /// <summary>
        /// These per-table sync statistics are matched by NomeTabellaDue in ChangedTables. A table
        /// with no entry is reported as 0 synchronized and DaSincronizzare.
        /// </summary>
        public List<ChangeTrackingRecordSincronizzati> ChangeTrackingRecordSincronizzati { get; set; } = new List<ChangeTrackingRecordSincronizzati>();
        public DateTime TimerConteggi { get; set; } = DateTime.Now;
        private string NomeOperazioneSchedulata { get; set; } = "VelroVel.Cloud.Porting";
        /// <summary>
        /// Each init method sets this flag, and it is copied into the identifier when the
        /// identifier is rebuilt.
        /// </summary>
        private bool IsUpload { get; set; } = true;
        private string PathDll { get; set; } = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        private CloudPortingActionResponse _cloudPortingActionResponse;

        public InizializzazioneService()
        {
            // If the config or any section on the path is missing, the null-conditional chain
            // makes AbilitaDownloadMassivo false.
            ConfigReader configReader = new ConfigReader();
            configReader.Load();
            this.AbilitaDownloadMassivo = configReader.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaDownloadMassivo.GetValueOrDefault() ?? false;
            // Removing the handler before adding it keeps at most one subscription of this
            // instance's handler on the static AutoUpdater event.
            AutoUpdater.AutoUpdater.AutoUpdaterLog -= this.AutoUpdaterOnAutoUpdaterLog;
            AutoUpdater.AutoUpdater.AutoUpdaterLog += this.AutoUpdaterOnAutoUpdaterLog;
        }

        /// <summary>
        /// This handler forwards auto-updater messages into the WriteLogInfo stream together with
        /// the current AbilitaDownloadMassivo flag.
        /// </summary>
        private void AutoUpdaterOnAutoUpdaterLog(object sender, string message)
        {
            this.OnWriteLogInfo(new Tuple<string, bool>(message, AbilitaDownloadMassivo));
        }

        /// <summary>
        /// The write log info.
        /// </summary>
        public event EventHandler<Tuple<string, bool>> WriteLogInfo;
        /// <summary>
        /// The write log info.
        /// </summary>
        public event EventHandler<Tuple<string, string, bool>> WriteLogInfoDoppio;

        /// <summary>
        /// The write log error.
        /// </summary>
        public event EventHandler<Tuple<string, bool, Exception>> WriteLogError;

        /// <summary>
        /// The on write log info.
        /// </summary>
        private void OnWriteLogInfo(Tuple<string, bool> messaggio)
        {
            // All three events are raised with a null sender, so subscribers get only the tuple
            // payload.
            this.WriteLogInfo?.Invoke(null, messaggio);
        }

        private bool IsScriptLaunched { get; set; }
        private bool IsSchedulated { get; set; }
        private bool IsErrorSent { get; set; }
        /// <summary>
        /// The on write log error.
        /// </summary>
        private void OnWriteLogError(Tuple<string, bool, Exception> messaggio)
        {
            this.WriteLogError?.Invoke(null, messaggio);
        }

        private void OnWriteLogInfoDoppio(Tuple<string, string, bool> messaggio)
        {
            this.WriteLogInfoDoppio?.Invoke(null, messaggio);
        }

        /// <summary>
        /// The exception tuple.
        /// </summary>
        private Tuple<Type, string> ExceptionTuple { get; set; }

        /// <summary>
        /// This is the shared context handed to every porting service created here. It carries the
        /// config, the connection token, the change-tracking version and the mode flags that those
        /// services read.
        /// </summary>
        public OptionManagerIdentifier OptionManagerIdentifier { get; set; }
        private bool IsCom { get; set; }
        private bool IsUploadDocumenti { get; set; }
        public DateTime? BootstrapUploadDocumentiDateTime { get; set; }
        private int? UtenteDueId { get; set; }
        private long? AziendaIngressoId { get; set; }
        private string LinguaTagIetf { get; set; }
        public long? GruppoAbilitativoId { get; private set; }
        /// <summary>
        /// Only InizializzazioneDownload assigns this flag. The upload path reads whatever value is
        /// already on the instance, which is false on a new instance.
        /// </summary>
        private bool IsFirstRun { get; set; }
        public CloudPortingType CloudPortingType { get; private set; }
        public OptionManagerService OptionManagerService { get; set; }
        /// <summary>
        /// This counter cycles from 0 to 19 in the download idle branch and throttles the server
        /// refresh done there.
        /// </summary>
        private int IdleModeCount { get; set; }
        public static DateTime? LoadAllCacheDateTime { get; set; }

        /// <summary>
        /// The method returns false as soon as a gate fails: documents disabled, config busy,
        /// upload disabled, or a false result from AutoUpdate, ControlloCompatibilita, Bootstrap, a
        /// script step, ChiamateWebApi or Validazioni. It returns true only after all refresh steps
        /// have run.
        /// </summary>
        public bool InizializzazioneUpload(bool isCom = false, string nomeFileConfigLog4Net = "log4net.config")
        {

            IsUpload = true;
            IsCom = isCom;
            InizializzaLog4Net(nomeFileConfigLog4Net);
            OnWriteLogInfo(new Tuple<string, bool>("Inizializzazione...", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"AppDomain.CurrentDomain.BaseDirectory: {AppDomain.CurrentDomain.BaseDirectory}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"System.Reflection.Assembly.GetExecutingAssembly().Location: {PathDll}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>(IsProgramRestarted ? ">>>>> IsProgramRestarted -> TRUE <<<<<" : ">>>>> IsProgramRestarted -> FALSE <<<<<", AbilitaDownloadMassivo));

            ConfigReader configReader = new ConfigReader();
            configReader.Load();

            if (IsProgramRestarted)
            {
                // The identifier is rebuilt only on restart. Later cycles reuse the existing one,
                // so changes made here to its Config persist only in memory until they are
                // written.
                OptionManagerIdentifier = new OptionManagerIdentifier() { Config = configReader.Config, IsUpload = IsUpload, IsUploadDocumenti = IsUploadDocumenti };
            }

            // When a setting is missing, upload defaults to enabled, while download and fast
            // document upload default to disabled.
            var isAbilitaUpload = configReader.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaUpload ?? true;
            var isAbilitaDownload = configReader.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaDownload ?? false;
            var isAbilitaUploadDocumenti = configReader.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaUploadDocumenti ?? false;

            // This gate applies only in documents mode, which is entered through
            // InizializzazioneUploadDocumenti. There the upload stops unless fast document upload
            // is enabled in the config.
            if (this.IsUploadDocumenti && isAbilitaUploadDocumenti == false)
            {
                this.OnWriteLogInfo(new Tuple<string, bool>($"Upload documenti veloce disabilitato non faccio niente...", AbilitaDownloadMassivo));
                return false;
            }

            // When both directions are disabled, upload is forced on and the corrected flags are
            // written back to the config file, so the next load no longer sees both as disabled.
            if (!isAbilitaDownload && !isAbilitaUpload)
            {
                isAbilitaUpload = true;
                isAbilitaDownload = false;

                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaUpload = isAbilitaUpload;
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownload = isAbilitaDownload;

                // If the shared write flag is already set, this call gives up without writing and
                // returns false, leaving the retry to a later cycle.
                if (CommonContext.IsWritingConfig)
                {
                    this.OnWriteLogInfo(new Tuple<string, bool>("Il file di config e bloccato da un altro processo. Attendo...", AbilitaDownloadMassivo));
                    return false;
                }

                // The flag is raised around the write so that another caller checking it at the
                // line above backs off.
                CommonContext.IsWritingConfig = true;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);
                CommonContext.IsWritingConfig = false;
            }

            if (!isAbilitaUpload)
            {
                this.OnWriteLogInfo(new Tuple<string, bool>("Upload disabilitato non faccio niente...", AbilitaDownloadMassivo));
                return false;
            }

            // The auto-update runs before any database work. Only the upload path calls
            // LoadConfigurationJson, and it does so before the compatibility check.
            if (!AutoUpdate()) return false;

            this.LoadConfigurationJson();

            if (!this.ControlloCompatibilita()) return false;

            // Parameters are loaded before Bootstrap, and a failed Bootstrap stops initialization.
            this.LoadParametri();
            if (!this.Bootstrap()) return false;

            this.CheckDueCoreVersion();

            // The SyncTool scripts receive the download flag, and both script steps can stop
            // initialization.
            if (!this.ExecuteScriptSuSyncTool(isAbilitaDownload)) return false;

            if (!this.ExecuteScriptDatabaseDueScripts()) return false;

            // This sets IsNuovaGestioneVariazioni on the shared identifier, which the next line
            // logs.
            new ChangeTrackingPortingService(OptionManagerIdentifier).SetIsNuovaGestioneVariazioni();
            OnWriteLogInfo(new Tuple<string, bool>($"E' ATTIVA LA NUOVA GESTIONE DELLE VARIAZIONI? {OptionManagerIdentifier?.IsNuovaGestioneVariazioni}", AbilitaDownloadMassivo));
            
            if (this.IsProgramRestarted)
            {
                // Each DueCoreWpf process is killed. If any Kill throws, the catch looks the
                // processes up again and, for each one, sets a hidden cmd.exe StartInfo that runs
                // taskkill /F with that process id, then starts it.
                try
                {
                    var processes = Process.GetProcessesByName("DueCoreWpf");
                    if (processes != null)
                    {
                        foreach (var process in processes)
                        {
                            process.Kill();
                        }
                    }
                }
                catch (Exception)
                {
                    foreach (var process in Process.GetProcessesByName("DueCoreWpf"))
                    {
                        process.StartInfo = new ProcessStartInfo() { WindowStyle = ProcessWindowStyle.Hidden, FileName = "cmd.exe", Arguments = $"/C taskkill /F /pid {process.Id}" };
                        process.Start();
                    }
                }
            }

            this.LoadUtenteDue();

            this.ValidazioneConfigurazioneIngressoVelroVelCloud();

            // InizializzaRistorazione and AddTaskScheduler run only when this instance is not in
            // first-run state.
            if (!IsFirstRun)
            {
                this.InizializzaRistorazione();
            }

            if (!this.IsFirstRun)
            {
                this.AddTaskScheduler();
            }

            if (!this.ChiamateWebApi()) return false;

            // Data cleanup and on-demand scripts run after the web API calls and before
            // Validazioni, which can still stop initialization.
            this.PuliziaDati();

            this.RunScriptsOnDemand();

            if (!this.Validazioni()) return false;

            this.LoadIdTipoUmDue();

            this.RipristinaTabOpzioni();

            // These refresh steps run only after validation succeeds, and their results do not
            // affect the return value.
            this.RefreshCausali();
            this.RefreshPrezziVendita();
            this.RefreshDatiUlterioriDati();
            this.RefreshDatiRistorazione();
            this.RefreshdatiStorici();

            return true;
        }

        /// <summary>
        /// This path follows the upload sequence, with four differences: it refuses to run on first
        /// run, it has an idle branch when download is disabled, it skips LoadConfigurationJson,
        /// and it ends with SistemaIdCloudVuotiSuTabellaDueDistribuite instead of the refresh
        /// steps.
        /// </summary>
        public bool InizializzazioneDownload(bool isCom = false, string nomeFileConfigLog4Net = "log4net.config")
        {

            IsUpload = false;
            IsCom = isCom;
            InizializzaLog4Net(nomeFileConfigLog4Net);
            OnWriteLogInfo(new Tuple<string, bool>("Inizializzazione...", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"AppDomain.CurrentDomain.BaseDirectory: {AppDomain.CurrentDomain.BaseDirectory}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"System.Reflection.Assembly.GetExecutingAssembly().Location: {PathDll}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>(IsProgramRestarted ? ">>>>> IsProgramRestarted -> TRUE <<<<<" : ">>>>> IsProgramRestarted -> FALSE <<<<<", AbilitaDownloadMassivo));

            ConfigReader configReader = new ConfigReader();
            configReader.Load();

            // This reads the first-run flag from the config just loaded, before the identifier may
            // be rebuilt below.
            IsFirstRun = configReader.Config?.VelroVelCloudPorting?.Configuration?.FirstRun?.IsFirstRun ?? false;
            if (IsFirstRun)
            {
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("┌───────────┐", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("│ FIRST RUN │", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("└───────────┘", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
            }

            // The method returns on first run before OptionManagerIdentifier is rebuilt, so
            // nothing below runs in that state.
            if (IsFirstRun)
            {
                OnWriteLogInfo(new Tuple<string, bool>("Download non attivo nella first run...", AbilitaDownloadMassivo));
                return false;
            }

            if (IsProgramRestarted)
            {
                // Unlike the upload path, the rebuilt identifier here also starts with an empty
                // InformationSchemaColumnObjects list.
                OptionManagerIdentifier = new OptionManagerIdentifier() { Config = configReader.Config, InformationSchemaColumnObjects = new List<InformationSchemaColumnObject>(), IsUpload = this.IsUpload, IsUploadDocumenti = this.IsUploadDocumenti };
            }

            var isAbilitaUpload = configReader.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaUpload ?? true;
            var isAbilitaDownload = configReader.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaDownload ?? false;

            // As in upload, if both directions are disabled, upload is forced on and persisted.
            // The download check below then takes the idle branch.
            if (!isAbilitaDownload && !isAbilitaUpload)
            {
                isAbilitaUpload = true;
                isAbilitaDownload = false;

                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaUpload = isAbilitaUpload;
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownload = isAbilitaDownload;

                if (CommonContext.IsWritingConfig)
                {
                    this.OnWriteLogInfo(new Tuple<string, bool>("Il file di config e bloccato da un altro processo. Attendo...", AbilitaDownloadMassivo));
                    return false;
                }

                CommonContext.IsWritingConfig = true;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);
                CommonContext.IsWritingConfig = false;
            }

            // In the idle branch a server refresh happens only when the counter is 0. Trace: call
            // 1 refreshes and leaves the count at 1; calls 2 to 20 skip; call 20 raises the count
            // to 20, which resets it to 0; call 21 refreshes again. So one idle call in every 20
            // refreshes.
            if (!isAbilitaDownload)
            {
                this.OnWriteLogInfo(new Tuple<string, bool>("Download disabilitato non faccio niente...", AbilitaDownloadMassivo));

                if (IdleModeCount == 0)
                {
                    // The refresh takes the server's current change-tracking version, stores it on
                    // the identifier and through ChangeTrackingPortingService, and passes it when
                    // resetting the last download error.
                    _bootstrapPortingDownloadRestService = new BootstrapPortingDownloadRestService(OptionManagerIdentifier);

                    var ChangeTrackingDownloadCurrentVersion  = _bootstrapPortingDownloadRestService?.GetChangeTrackingCurrentVersion();
                    OptionManagerIdentifier.ChangeTrackingCurrentVersion = ChangeTrackingDownloadCurrentVersion;

                    this.OnWriteLogInfo(new Tuple<string, bool>($"ChangeTrackingDownloadCurrentVersion: {ChangeTrackingDownloadCurrentVersion}.", AbilitaDownloadMassivo));

                    this.OnWriteLogInfo(new Tuple<string, bool>($"CHANGE_TRACKING_DOWNLOAD_LAST_VERSION: {ChangeTrackingDownloadCurrentVersion}. Aggiorno tabImpostazioni CHANGE_TRACKING_DOWNLOAD_LAST_VERSION.", AbilitaDownloadMassivo));

                    new ChangeTrackingPortingService(OptionManagerIdentifier)?.SaveChangeTrackingDownloadCurrentVersion(ChangeTrackingDownloadCurrentVersion);

                  _bootstrapPortingDownloadRestService.VelroVelCloudPortingDownloadLastErrorReset(this.OptionManagerIdentifier?.ChangeTrackingCurrentVersion);

                }
                this.IdleModeCount++;

                if (this.IdleModeCount == 20)
                {
                    this.IdleModeCount = 0;
                }

                this.OnWriteLogInfo(new Tuple<string, bool>("┌───────────────┐", AbilitaDownloadMassivo));
                this.OnWriteLogInfo(new Tuple<string, bool>("│ FINE DOWNLOAD │", AbilitaDownloadMassivo));
                this.OnWriteLogInfo(new Tuple<string, bool>("└───────────────┘", AbilitaDownloadMassivo));
                this.OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                // The FINE DOWNLOAD banner is logged and the method returns false, so the caller
                // does no download work in this cycle.
                return false;
            }

            if (!AutoUpdate()) return false;

            if (!this.ControlloCompatibilita()) return false;

            this.LoadParametri();
            if (!this.Bootstrap()) return false;

            this.CheckDueCoreVersion();

            if (!this.ExecuteScriptSuSyncTool(isAbilitaDownload)) return false;

            if (!this.ExecuteScriptDatabaseDueScripts()) return false;

            new ChangeTrackingPortingService(OptionManagerIdentifier).SetIsNuovaGestioneVariazioni();
            OnWriteLogInfo(new Tuple<string, bool>($"E' ATTIVA LA NUOVA GESTIONE DELLE VARIAZIONI? {OptionManagerIdentifier?.IsNuovaGestioneVariazioni}", AbilitaDownloadMassivo));

            // Unlike the upload path, there is no taskkill fallback here, so an exception from
            // Kill leaves this method.
            if (this.IsProgramRestarted)
            {
                var processes = Process.GetProcessesByName("DueCoreWpf");
                if (processes != null)
                {
                    foreach (var process in processes)
                    {
                        process.Kill();
                    }
                }
            }

            this.LoadUtenteDue();

            this.ValidazioneConfigurazioneIngressoVelroVelCloud();

            // The first-run case returned earlier, so IsFirstRun is always false at this point.
            if (!this.IsFirstRun)
            {
                this.AddTaskScheduler();
            }

            if (!this.ChiamateWebApi()) return false;

            if (!this.Validazioni()) return false;

            // This is the last download step, and it runs only after validations pass.
            this.SistemaIdCloudVuotiSuTabellaDueDistribuite();

            return true;
        }

        /// <summary>
        /// The documents flag is set and never reset on this instance. Later InizializzazioneUpload
        /// calls on the same object therefore also take the documents gate and the documents branch
        /// of ChangedTables.
        /// </summary>
        public bool InizializzazioneUploadDocumenti(bool isCom = false, string nomeFileConfigLog4Net = "log4net.config")
        {
            IsUploadDocumenti = true;
            return InizializzazioneUpload(isCom, nomeFileConfigLog4Net);
        }

        /// <summary>
        /// The scontrini counts are serialized to JSON and posted through the upload REST client. A
        /// null dataEsercizio is passed as is to GetConteggi.
        /// </summary>
        public void InviaConteggiAlServer(DateTime? dataEsercizio = null)
        {
            // Chiamata al server per caricare i conteggi riguardanti gli scontrini.
            var q = JsonConvert.SerializeObject(new TabTestateScontriniPortingService(OptionManagerIdentifier).GetConteggi(dataEsercizio));
            this.OnWriteLogInfo(new Tuple<string, bool>($"Spedisco il conteggio al server: {1}.", AbilitaDownloadMassivo));

            this._bootstrapPortingUploadRestService.VelroVelCloudPortingConteggiDueJson(q);
        }

        /// <summary>
        /// The method chooses which changed tables to include based on config flags, counts the
        /// pending changes in each, uploads a status list to the server, and returns the distinct
        /// table names.
        /// </summary>
        public System.Collections.Generic.List<string> ChangedTables(CloudPortingType cloudPortingType)
        {

            var q = new ChangeTrackingPortingService(OptionManagerIdentifier);

            bool disabilitaImportDocumenti = this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.DisabilitaImportDocumenti ?? false;
            bool isAbilitaDownload = this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownload ?? false;
            bool isAbilitaDownloadSuNodoIndipendente = this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownloadSuNodoIndipendente ?? false;

            List<string> tabelleDaEscludere = new List<string>();

            // Before any filtering, this sets the ribaltatore-pages flag and the menu page ids on
            // the shared identifier as side effects.
            this.OptionManagerIdentifier.IsAttivoRibaltatorePagineEasyPos = this.IsAttivoRibaltatorePagineEasyPos();
            this.ValorizzaMenuPagineTestateIds();
            // When the ribaltatore is active, five menu tables are excluded. This list is applied
            // in every branch except the shared-node download branch, whose own list already
            // contains all five names.
            if (IsAttivoRibaltatoreEasyPos())
            {
                tabelleDaEscludere = new List<string>() { "PIZ_tabPietanze", "PIZ_tabVariazioni", "PIZ_tabVariazioniPrezziExtra", "PIZ_tabTipoVariazioni", "PIZ_tabCategorie" };
                var tabelleDaEscludereString = String.Join(", ", tabelleDaEscludere);
                this.OnWriteLogInfo(new Tuple<string, bool>("RIBALTATORE ABILITATO non gestisco in UPLOAD le seguenti tabelle: " + tabelleDaEscludereString, AbilitaDownloadMassivo));
            }

            List<string> changedTables = null;
            // Branches take precedence in order. First, disabling document import drops tables
            // whose TipoTabella is TestataDocumento or DettaglioDocumento.
            if (disabilitaImportDocumenti)
            {
                changedTables = q?.GetChangededTables(cloudPortingType)?.Where(x => x.TipoTabella != "TestataDocumento" && x.TipoTabella != "DettaglioDocumento")?.Where(x => !tabelleDaEscludere.Contains(x.TabellaDue))?.Select(x => x.TabellaDue)?.Distinct()?.ToList();
            }
            else
            {
                // When download is enabled and this is not an independent node, the listed PIZ
                // menu and catalogue tables are excluded from upload.
                if (isAbilitaDownload && !isAbilitaDownloadSuNodoIndipendente)
                {
                    List<string> tabelleNonGestiteInUpload = new List<string>() { "PIZ_tabPietanze", "PIZ_tabVariazioni", "PIZ_tabVariazioniPrezziExtra", "PIZ_tabTipoVariazioni", "PIZ_tabCategorie", "PIZ_tabGruppiVariazioni", "PIZ_tabAssociazioneGruppiVariazioni", "PIZ_tabAssociazioneVariazioni", "PIZ_tabDettagliGruppiVariazioni", "PIZ_tabLayoutStampePers", "PIZ_tabMenuFisso", "PIZ_tabPietanzeGiacenzaLight", "PIZ_tabTestateListini", "PIZ_tabTestateStampaMenu", "PIZ_tabCategorieFasceOrarie", "PIZ_tabGruppiCategorie", "PIZ_tabIngredienti", "PIZ_tabIngredientiVariazioni", "PIZ_tabPietanzeUpCrossSelling", "PIZ_tabRegoleMenu", "PIZ_tabMenuFisso", "PIZ_tabDettaglioStampaMenu" };
                    var tabelleNonGestiteInUploadString = String.Join(", ", tabelleNonGestiteInUpload);
                    this.OnWriteLogInfo(new Tuple<string, bool>("DOWNLOAD ABILITATO non gestisco in UPLOAD le seguenti tabelle: " + tabelleNonGestiteInUploadString, AbilitaDownloadMassivo));
                    changedTables = q?.GetChangededTables(cloudPortingType)?.Where(x => !tabelleNonGestiteInUpload.Contains(x.TabellaDue))?.Select(x => x.TabellaDue)?.Distinct()?.ToList();
                }
                else
                {
                    // In the regular upload, when fast document upload is enabled, the receipt,
                    // invoice, preconto and minicomanda tables are left out of this list. In
                    // documents mode only the ribaltatore exclusions apply.
                    if (!IsUploadDocumenti)
                    {
                        var isAbilitaUploadDocumenti = OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaUploadDocumenti ?? false;
                        if (isAbilitaUploadDocumenti)
                        {
                            changedTables = q?.GetChangededTables(cloudPortingType)?.Where(x => x.TabellaDue != "tabTestateScontrini" && x.TabellaDue != "tabDettaglioScontrini" && x.TabellaDue != "tabPagamentiScontriniBackOffice" && x.TabellaDue != "tabTestateFatture" && x.TabellaDue != "tabDettaglioFatture" && x.TabellaDue != "tabScadenzePagamenti" && x.TabellaDue != "tabTestateRicevute" && x.TabellaDue != "tabDettaglioRicevute" && x.TabellaDue != "tabPagamentiRicevute" && x.TabellaDue != "tabTestatePreconti" && x.TabellaDue != "tabDettaglioPreconti" && x.TabellaDue != "tabPagamentiPreconti" && x.TabellaDue != "PIZ_tabMiniComande" && x.TabellaDue != "PIZ_tabMiniComande_Dettaglio" && x.TabellaDue != "tabTestateScontriniDigitali")?.Where(x => !tabelleDaEscludere.Contains(x.TabellaDue))?.Select(x => x.TabellaDue)?.Distinct()?.ToList();
                        }
                        else
                        {
                            changedTables = q?.GetChangededTables(cloudPortingType)?.Where(x => !tabelleDaEscludere.Contains(x.TabellaDue))?.Select(x => x.TabellaDue)?.Distinct()?.ToList();
                        }
                    }
                    else
                    {
                        changedTables = q?.GetChangededTables(cloudPortingType)?.Where(x => !tabelleDaEscludere.Contains(x.TabellaDue))?.Select(x => x.TabellaDue)?.Distinct()?.ToList();
                    }
                }
            }

            var list = new List<ChangeTrackingTableStatusObject>();

            // Distinct above ensures each table is counted once, even if several change entries
            // name it.
            foreach (var changededTableResult in changedTables)
            {
                using (var db = new ModelVelroVelLegacyContext(OptionManagerIdentifier?.DTOConnTok))
                {
                    // tabImpostazioni gets no count or status row, but it stays in the returned
                    // list.
                    if(changededTableResult == "tabImpostazioni")
                    {
                        continue;
                    }

                    // This counts changes made after the stored last version, excluding rows
                    // tagged with a context. Closing brackets in the name are doubled for quoting,
                    // so a]b becomes [a]]b]. A null stored version is sent as DBNull.
                    int? count = db.Database.SqlQuery<int>("DECLARE @syschangeversion bigint = @lastVersion " +
                      $"SELECT COUNT(*) FROM CHANGETABLE(CHANGES dbo.[{changededTableResult.Replace("]", "]]")}], @syschangeversion) AS CT WHERE SYS_CHANGE_CONTEXT IS NULL",
                      new SqlParameter("@lastVersion", (object)OptionManagerService.CHANGE_TRACKING_LAST_VERSION.OptionValue ?? DBNull.Value)).FirstOrDefault();

                    // FirstOrDefault on int yields 0 when there is no row, so count is never null.
                    // Every counted table therefore gets a status row, including tables with 0
                    // pending changes.
                    if (count != null)
                    {

                        // The in-memory statistics supply the synced count, cadence, state and
                        // next check time. The default for each is 0, null, DaSincronizzare or
                        // null.
                        var changeTrackingRecordSincronizzati = ChangeTrackingRecordSincronizzati.FirstOrDefault(x => x.NomeTabellaDue == changededTableResult);

                        list.Add(new ChangeTrackingTableStatusObject
                        {
                            NomeTabellaDue = changededTableResult,
                            RecordDaSincronizzareCount = count.Value,
                            DataOraRilevazione = DateTime.Now,
                            RecordSincronizzatiCount = changeTrackingRecordSincronizzati?.RecordSincronizzatiCount ?? 0,
                            CadenzaInMillisecondi = changeTrackingRecordSincronizzati?.CadenzaInMillisecondi,
                            StatoSincronizzazioneType = changeTrackingRecordSincronizzati?.StatoSincronizzazioneType ?? StatoSincronizzazioneType.DaSincronizzare,
                            ProssimoControlloDateTime = changeTrackingRecordSincronizzati?.ProssimoControlloDateTime,
                        });
                    }
                }
            }

            var lista = JsonConvert.SerializeObject(list);

            // The status is uploaded only when at least one row was built, for example when the
            // only changed table was tabImpostazioni.
            if (list.Any())
            {
                this._bootstrapPortingUploadRestService.VelroVelCloudPortingChangeTrackingUploadStatus(lista);
            }

            // This logs the number of changed tables, not of records, followed by the serialized
            // status JSON.
            this.OnWriteLogInfo(new Tuple<string, bool>(changedTables.Any() ? $"Modifiche da processare: {changedTables.Count}." : $"Modifiche da processare: 0.", AbilitaDownloadMassivo));
            this.OnWriteLogInfo(new Tuple<string, bool>(changedTables.Any() ? $"Modifiche da processare: {lista}." : $"Modifiche da processare: 0.", AbilitaDownloadMassivo));

            return changedTables;
        }
    }
}
