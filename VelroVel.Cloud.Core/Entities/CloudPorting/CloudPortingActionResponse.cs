using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.CloudPorting
{
    /// <summary>
    /// Settings the service sends back to a local porting client; most flags are nullable, so null
    /// can be told apart from false.
    /// </summary>
    public class CloudPortingActionResponse
    {
        /// <summary>
        /// Flag di stato dell'applicazione Cloudporting per indicare se è in esecuzione o meno
        /// </summary>
        public bool IsIdleMode { get; set; }

        /// <summary>
        /// Flag di funzionalità di pulizia dei record duplicati durante la fase di importazione
        /// </summary>
        public bool IsCleanDuplicatedRecord { get; set; }

        /// <summary>
        /// A plain string whose layout is decided by the client that reads it.
        /// </summary>
        public string ScriptsOnDemand { get; set; }

        /// <summary>
        /// Campo che indica se il programma è in grado di gestire dinamicamente la frequenza di
        /// esecuzione dell'applicazione
        /// </summary>
        public int? WindowsSchedulerIntervalMinutes { get; set; }

        /// <summary>
        /// Indirizzo di posta elettronica al quale il programma invierà gli alert e/o i messaggi
        /// </summary>
        public string VelroVelCloudPortingSmtpTo { get; set; }

        /// <summary>
        /// Flag di funzionalità di aggiornamento del database di cloudporting
        /// </summary>
        public bool? VelroVelCloudPortingAbilitaAggiornamentoDatabaseLog { get; set; }

        /// <summary>
        /// Flag di funzionalità di logging al dbo centralizzato delle informazioni di logging al livello warning
        /// </summary>
        public bool? VelroVelCloudPortingAbilitaLogRemotoLivelloWarning { get; set; }

        /// <summary>
        /// Flag di funzionalità di logging al dbo centralizzato delle informazioni di logging al livello error
        /// </summary>
        public bool? VelroVelCloudPortingAbilitaLogRemotoLivelloError { get; set; }

        /// <summary>
        /// Flag di funzionalità di invio del messaggio di test al sistema cloud rest api per la verifica
        /// del corretto funzionamento del servizio di inoltro di messaggi email
        /// </summary>
        public bool? RunTestInvioEmail { get; set; }

        /// <summary>
        /// Flag di abilitazione dell'esecuzione degli script indicati nel codice python sul database
        /// di synctool
        /// </summary>
        public bool? RunScriptSuSynctool { get; set; }

        /// <summary>
        /// Flag di abilitazione dell'esecuzione degli script indicati nel codice python sul database
        /// di synctool
        /// </summary>
        public bool? VelroVelCloudPortingAbilitaLancioScriptSuSynctool { get; set; }

        /// <summary>
        /// Flag di abilitazione dell'esecuzione degli script indicati nel codice python sul database
        /// di due
        /// </summary>
        public bool? RunScriptSuDatabaseDue { get; set; }

        /// <summary>
        /// Flag di abilitazione dell'esecuzione delle funzionalità di aggiornamento delle informazioni
        /// sul database aziendale eseguite dalla stored sp_bootstrap_check
        /// </summary>
        public bool? RunBootstrap { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di download delle informazioni dal database aziendale
        /// verso il repository centralizzato
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaDownload { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di download delle informazioni dal database aziendale
        /// verso il repository centralizzato da eseguirsi senza l'intermediazione di synctool.
        /// Quindi le informazioni sono lette direttamente sul db due. Funzionalità disponibile dalla versione
        /// 1.7002.54 del database due
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di upload delle informazioni dal database centralizzato verso il database aziendale
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaUpload { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di refresh delle tabelle contenenti i dati di ristorazione
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaRefreshDatiRistorazione { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di refresh delle tabelle contenenti i dati ulteriori
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di refresh dei prezzi di vendita sul database centralizzato
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaRefreshPrezziVendita { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di refresh delle causali sul database centralizzato
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaRefreshCausali { get; set; }

        /// <summary>
        /// Reference alla chiave di configurazione ClonaRipristinaOpzioniDueJson che definisce il contenuto
        /// del file ClonaRipristinaOpzioni.json che sarà generato durante l'installazione automatizzata
        /// tramite la variante dell'installazione denominatq KIT
        /// </summary>
        public string ClonaRipristinaOpzioniDueJson { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di porting dei documenti avente metodo di esecuzione
        /// di tipo C#
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti { get; set; }

        /// <summary>
        /// Flag di abilitazione delle funzionalità di calcolo e aggiornamento dei codici chiave
        /// raccordo per i movimenti di magazzino (workaround necessario per la gestino tracciabilita secondo la lot-policy)
        /// </summary>
        public bool? VelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino { get; set; }

        /// <summary>
        /// Reference al numero di righe da includersi nel set per la lettura dei dati dalla tabella di inboxbackgroundporting
        /// </summary>
        public int? VelroVelCloudPortingBatchRowBackgroudPortingDocumenti { get; set; }

        /// <summary>
        /// Reference a parametro di configurazione che indica l'indice di soglia della percentuale di cpu utilizzata sul server
        /// prima di sospendere le operazioni di porting dei documenti da database aziendale verso database centralizzato.
        /// </summary>
        public float? VelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti { get; set; }

        /// <summary>
        /// Reference a parametro di configurazione che indica se è richiesto l'aggiornamento dell stato del server relativo
        /// all'utilizzo della cpu.
        /// </summary>
        public bool? IsStatusBackgroundPortingDocumentiRequested { get; set; }

        /// <summary>
        /// Address the client should use for the web API; no format is checked here.
        /// </summary>
        public string VelroVelCloudPortingWebApiAddress { get; set; }

        /// <summary>
        /// The run flag has a matching date beside it.
        /// </summary>
        public bool? RunConteggiDueJson { get; set; }
        public DateTime? RunConteggiDueJsonDate { get; set; }
    }

    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class VelroVelCloudPortingLog : BaseAziendaEntity
    {
        public String Method { get; set; }
        public String Note { get; set; }
        public String TabellaDue { get; set; }
        public String OperazioneDue { get; set; }
        public String ChiaveDue { get; set; }
        public String ResultCode { get; set; }
        public String Version { get; set; }
        public String ErrorMessage { get; set; }
        public String Log { get; set; }
        public String ClientName { get; set; }
        public String ClientIdentifier { get; set; }
        /// <summary>
        /// Fixes the level of the line, such as warning or error.
        /// </summary>
        public FwkEnumeratori.LoggingEventType LoggingEventType { get; set; }
        public Int64? AziendaIngressoId { get; set; }
        public string LinguaTagIETF { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// One result of a duplicate check: a table, a company and a ChiaveRaccordo found
    /// NumeroOccorrenze times.
    /// </summary>
    public class RigheDuplicatePorting
    {
        public string NomeTabella { get; set; }
        public long? AziendaId { get; set; }
        public string ChiaveRaccordo { get; set; }
        public int NumeroOccorrenze { get; set; }
    }
}
