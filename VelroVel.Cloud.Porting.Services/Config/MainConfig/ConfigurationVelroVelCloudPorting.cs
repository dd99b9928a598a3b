/*
 * Mirrors the VelroVelCloudPorting.Configuration section of Velrovel.Cloud.Porting.Config.json as
 * settable properties, with FirstRun, Smtp and ZefiroTestMode as nested objects. Every property is
 * nullable, so a key absent from the file deserializes to null. ConfigReader.Writer ignores nulls,
 * so it keeps such a key absent when it rewrites the file. Saving the object back therefore never
 * adds keys that were not set.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Config.MainConfig
{
    /// <summary>
    /// La sezione VelroVelCloudPorting.Configuration; il server la aggiorna con le azioni di CloudPortingActionResponse.
    /// </summary>
    public class ConfigurationVelroVelCloudPorting
    {
        public bool? IsAbilitaUpload { get; set; }
        public bool? IsAbilitaDownload { get; set; }
        public bool? IsAbilitaUploadDocumenti { get; set; }
        public bool? IsAbilitaDownloadSuNodoIndipendente { get; set; }
        public bool? IsAbilitaDownloadMassivo { get; set; }
        public bool? IsAbilitaSimulazioneDownloadMassivo { get; set; }
        public bool? IsAbilitaIdleMode { get; set; }
        public bool? IsAbilitaBackgroundPortingDocumenti { get; set; }
        public int? BatchRowBackgroudPortingDocumenti { get; set; }
        public float? SogliaServerCpuUsageBackgroudPortingDocumenti { get; set; }
        public bool? IsAbilitaCheckChiaveRaccordoMovimentiMagazzino { get; set; }
        public bool? DisabilitaImportDocumenti { get; set; }
        public bool? IsEseguiUploadAncheSeRibaltatoreAttivo { get; set; }
        public bool? IsRistorazioneDbForzato { get; set; }
        public string[] DeleteTabelleDueEscluse { get; set; }
        /// <summary>
        /// Kept as text: GetCloudPortingType turns null or blank into
        /// CloudPortingType.ChangeTracking and passes any other value to FwkEnumeratori.ParseEnum.
        /// </summary>
        public string CloudPortingType { get; set; }
        /// <summary>
        /// Null when the section is absent, because no initializer creates it, unlike the sections
        /// of RootConfig.
        /// </summary>
        public FirstRun FirstRun { get; set; }
        public bool? AddToWindowsScheduler { get; set; }
        public int? WindowsSchedulerIntervalMinutes { get; set; }
        public string NomeOperazioneSchedulata { get; set; }
        public bool? SeEsisteNonRischedulareOperazioneSchedulata { get; set; }
        public bool? AutoUpdate { get; set; }
        public bool? AutoUpdateVisuale { get; set; }
        public string AutoUpdateServer { get; set; }
        public bool? AbilitaLancioScriptSuSynctool { get; set; }
        public bool? AbilitaAggiornamentoDatabaseLog { get; set; }
        public bool? AbilitaLogRemotoLivelloWarning { get; set; }
        public bool? AbilitaLogRemotoLivelloError { get; set; }
        public bool? IsSendErrorByEmail { get; set; }
        public Smtp Smtp { get; set; }
        public string ClientName { get; set; }
        public string UserNameNotifica { get; set; }
        public string NomeCartellaDueCore { get; set; }
        /// <summary>
        /// These have the same names as the nullable per-table fields of PortingTable in
        /// TableConfig.json.
        /// </summary>
        public int? AllTablesSql_BatchSize { get; set; }
        public int? AllTablesSql_NotifyAfter { get; set; }
        public int? AllTablesSql_BulkCopyTimeout { get; set; }
        public ZefiroTestMode ZefiroTestMode { get; set; }
    }

    public class FirstRun
    {
        public bool? IsFirstRun { get; set; }
        /// <summary>
        /// A string like CloudPortingType, so GetCloudPortingType can parse it the same way.
        /// </summary>
        public string CloudPortingTypeFirstRun { get; set; }
    }

    public class Smtp
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Held as text, not as a number.
        /// </summary>
        public string Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ZefiroTestMode
    {
        public bool? IsAttivaTestMode { get; set; }
        /// <summary>
        /// A nullable enum property named after its own type, ZefiroTestModeType.
        /// </summary>
        public ZefiroTestModeType? ZefiroTestModeType { get; set; }
        public int? NumeroIterazioni { get; set; }
    }
}
