/*
 * Records one connected API client: its identity, roles and issued token, timestamps, app name,
 * version and IP address. It also holds many nullable settings, on-demand run flags and last-error
 * texts for its porting work. Most members are nullable, so null is distinct from false or zero.
 * The class does not derive from the shared base types and declares its own long Id.
 */
using System;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class WebApiConnectedClient
    {
        public long Id { get; set; }

        public string ClientIdentifier { get; set; }

        public string Roles { get; set; }
        public string Token { get; set; }
        public string TokenUsername { get; set; }
        /// <summary>
        /// Every timestamp here is a DateTime with no kind stated, so whether a value is local or
        /// UTC depends on whoever writes it.
        /// </summary>
        public DateTime? TokenIssuedTime { get; set; }
        public DateTime? TokenExpireTime { get; set; }
        public DateTime? AddClientTime { get; set; }
        public DateTime? UpdClientTime { get; set; }
        public DateTime? UpdVelroVelCloudPortingTime { get; set; }
        public string AppName { get; set; }
        public string AppVersion { get; set; }
        public string ClientIndirizzoIP { get; set; }

        public string VelroVelCloudPortingConfig { get; set; }
        /// <summary>
        /// Upload, download and document-upload each pair an error text with its own time field, so
        /// the last failure of each is kept separately.
        /// </summary>
        public string VelroVelCloudPortingUploadLastError { get; set; }
        public DateTime? VelroVelCloudPortingUploadLastErrorTime { get; set; }
        public string VelroVelCloudPortingDownloadLastError { get; set; }
        public DateTime? VelroVelCloudPortingDownloadLastErrorTime { get; set; }
        public string VelroVelCloudPortingUploadDocumentiLastError { get; set; }
        public DateTime? VelroVelCloudPortingUploadDocumentiLastErrorTime { get; set; }

        /// <summary>
        /// Nullable bools here have three states, so readers must handle null as well as true and
        /// false.
        /// </summary>
        public bool? IsIdleMode { get; set; }
        public DateTime? UpdIdleModeActiveTime { get; set; }


        public bool? IsCleanDuplicatedRecord { get; set; }

        /// <summary>
        /// RunScriptsOnDemand and the JSON string fields are free text; this class neither parses
        /// nor validates them.
        /// </summary>
        public string RunScriptsOnDemand { get; set; }


        public int? SetWindowsSchedulerIntervalMinutes { get; set; }
        public string SetVelroVelCloudPortingSmtpTo { get; set; }

        public bool? SetVelroVelCloudPortingAbilitaAggiornamentoDatabaseLog { get; set; }
        public bool? SetVelroVelCloudPortingAbilitaLogRemotoLivelloWarning { get; set; }
        public bool? SetVelroVelCloudPortingAbilitaLogRemotoLivelloError { get; set; }


        public bool? RunTestInvioEmail { get; set; }

        public bool? RunScriptSuSynctool { get; set; }
        public bool? SetVelroVelCloudPortingAbilitaLancioScriptSuSynctool { get; set; }
        public bool? RunScriptSuDatabaseDue { get; set; }

        public bool? RunBootstrap { get; set; }

        public bool? SetVelroVelCloudPortingIsAbilitaDownload { get; set; }
        public bool? SetVelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente { get; set; }
        public bool? SetVelroVelCloudPortingIsAbilitaUpload { get; set; }

        /// <summary>
        /// Kept as a nullable long, so null stays distinct from version zero.
        /// </summary>
        public long? ChangeTrackingDownloadLastProcessedVersion { get; set; }

        public bool? SetVelroVelCloudPortingIsAbilitaRefreshDatiRistorazione { get; set; }
        public bool? SetVelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati { get; set; }
        public bool? SetVelroVelCloudPortingIsAbilitaRefreshPrezziVendita { get; set; }
        public bool? SetVelroVelCloudPortingIsAbilitaRefreshCausali { get; set; }

        public string ClonaRipristinaOpzioniDueJson { get; set; }

        public bool? SetVelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti { get; set; }
        public int? SetVelroVelCloudPortingBatchRowBackgroudPortingDocumenti { get; set; }
        /// <summary>
        /// Stored as a float, so threshold values carry single-precision rounding.
        /// </summary>
        public float? SetVelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti { get; set; }
        public bool? IsStatusBackgroundPortingDocumentiRequested { get; set; }
        public string StatusBackgroundPortingDocumenti { get; set; }
        public string SetVelroVelCloudPortingWebApiAddress { get; set; }
        public DateTime? UltimoInvioAvvisoLicenzaInScadenzaTime { get; set; }

        public bool? SetVelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino { get; set; }

        public string ConteggiDueJson { get; set; }
        public bool? RunConteggiDueJson { get; set; }
        public DateTime? RunConteggiDueJsonDate { get; set; }

        public string ChangeTrackingUploadStatus { get; set; }

    }
}
