/*
 * Holds the configuration, duplicate-cleanup and error-handling part of the initialization
 * service. LoadParametri copies configuration values into service properties and logs them. It
 * creates and saves a client identifier when none is set, and resolves the porting type from the
 * first-run or regular setting. PuliziaDati runs only when the action response asks for it: it
 * first fills OptionManagerIdentifier.AziendeRisalita, which PulisciRecordDuplicati then needs to
 * filter each table's duplicates. GestioneErrore uses the shared ExceptionTuple and IsErrorSent so
 * that an error of a given type and message is emailed and recorded remotely once, until it
 * changes or ResetErrore clears the tuple.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Abilitazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.Fattura;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.Scontrino;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Entities.Due;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using log4net;
using log4net.Config;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        #region Configurazione
        /// <summary>
        /// Each property is read through null-conditional chains, so a missing configuration
        /// section leaves it null rather than throwing; IsFirstRun falls back to false.
        /// </summary>
        private void LoadParametri()
        {
            UtenteDueId = OptionManagerIdentifier?.Config?.Due?.Configuration?.IdUtente;
            AziendaIngressoId = OptionManagerIdentifier?.Config?.VelroVelCloud?.Configuration?.AziendaIngressoId;
            LinguaTagIetf = OptionManagerIdentifier?.Config?.VelroVelCloud?.Configuration?.LinguaTagIETF;
            GruppoAbilitativoId = OptionManagerIdentifier?.Config?.VelroVelCloud?.Configuration?.GruppoAbilitativoId;
            IsFirstRun = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.FirstRun?.IsFirstRun ?? false;

            if (IsFirstRun)
            {
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("┌───────────┐", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("│ FIRST RUN │", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("└───────────┘", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
            }

            // On a first run the porting type comes from the FirstRun section instead of the
            // regular setting; this chosen value is the one logged below and converted at the end.
            var cloudPortingType = IsFirstRun ? OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.FirstRun?.CloudPortingTypeFirstRun
                                              : OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.CloudPortingType;
            // When no client identifier is configured, a new GUID is stored and the whole
            // configuration is written back, so later runs reuse the same identifier.
            if (string.IsNullOrEmpty(OptionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.ClientIdentifier))
            {
                // Unlike the check above, this assignment uses plain member access, so Config,
                // VelroVelCloud and WebApi must be present when the identifier is empty.
                OptionManagerIdentifier.Config.VelroVelCloud.WebApi.ClientIdentifier = Guid.NewGuid().ToString();
                ConfigReader.Writer(OptionManagerIdentifier?.Config);
            }

            OnWriteLogInfo(new Tuple<string, bool>("Recupero parametri da Velrovel.Cloud.Porting.Config.json...", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("WebApiAddress: " + OptionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.WebApiAddress, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("Database DUE: " + OptionManagerIdentifier?.Config?.Due?.Database?.DataSource + " --> " + OptionManagerIdentifier?.Config?.Due?.Database?.InitialCatalog, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("Database VelroVelCloud: " + OptionManagerIdentifier?.Config?.VelroVelCloud?.Database?.DataSource + " --> " + OptionManagerIdentifier?.Config?.VelroVelCloud?.Database?.InitialCatalog, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("ClientIdentifier: " + OptionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.ClientIdentifier, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("VelroVelCloud_Username: " + OptionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.Username, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("CloudPortingType: " + cloudPortingType, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"UtenteDueId: {UtenteDueId}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"AziendaIngressoId: {AziendaIngressoId}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("LinguaTagIETF: " + LinguaTagIetf, AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"GruppoAbilitativoId: {GruppoAbilitativoId}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("UserNameNotifica: " + OptionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.UserNameNotifica, AbilitaDownloadMassivo));
            // The excluded-table list is logged only when present, joined with commas; for example
            // ["A","B"] is logged as "DeleteTabelleDueEscluse: A,B".
            if (OptionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.DeleteTabelleDueEscluse != null)
            {
                OnWriteLogInfo(new Tuple<string, bool>("DeleteTabelleDueEscluse: " + string.Join(",", OptionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.DeleteTabelleDueEscluse), AbilitaDownloadMassivo));
            }

            CloudPortingType = cloudPortingType.GetCloudPortingType();
        }

        /// <summary>
        /// Does nothing unless IsProgramRestarted is set; otherwise it loads the query, table and
        /// validation configurations and replaces those held by OptionManagerIdentifier.
        /// </summary>
        private void LoadConfigurationJson()
        {
            if (!IsProgramRestarted)
            {
                return;
            }
            var queryConfigReader = new QueryConfigReader();
            queryConfigReader.Load();
            var tableConfigReader = new TableConfigReader();
            tableConfigReader.Load();
            var validazioneConfigReader = new ValidazioneConfigReader();
            validazioneConfigReader.Load();
            OptionManagerIdentifier.QueryConfig = queryConfigReader.QueryConfig;
            OptionManagerIdentifier.TableConfig = tableConfigReader.TableConfig;
            OptionManagerIdentifier.ValidazioneConfig = validazioneConfigReader.ValidazioneConfig;
        }

        //chiamare il metodo in base ai record delle tabelle duplicati
        private void PulisciRecordDuplicati<TBaseEntityDto, TPortingService, TEntityDtoSaveInsert, TEntityDtoSaveUpdate, TEntityDto>(string nomeTabella, string api)
        where TBaseEntityDto : BaseAziendaEntityDto
        where TPortingService : BaseUploadPortingService<TEntityDtoSaveInsert, TEntityDtoSaveUpdate, TEntityDto>
        where TEntityDtoSaveInsert : class
        where TEntityDtoSaveUpdate : class
        where TEntityDto : BaseAziendaEntityDto
        {
            //recupero lista di record duplicati per tabella
            var result = _bootstrapPortingUploadRestService.GetRecordTabellaDuplicati(nomeTabella);
            // The porting service is built by reflection with OptionManagerIdentifier as its only
            // constructor argument, so TPortingService needs a matching public constructor or this
            // throws at run time; one instance serves every record of the table.
            var portingService = (TPortingService)Activator.CreateInstance(typeof(TPortingService), OptionManagerIdentifier);
            // Only duplicates whose company is among AziendeRisalita are handled, so that list
            // must be loaded first; a record with a null AziendaId makes .Value throw.
            foreach (var valoreTabellaDuplicato in result.Where(x => OptionManagerIdentifier.AziendeRisalita.Select(a => a.AziendaId).Contains(x.AziendaId.Value)))
            {
                // The text after the last ':' of ChiaveRaccordo is parsed as the local id, e.g.
                // "abc:42" gives 42; with no ':' the whole string is parsed, and a failed parse
                // leaves idEntityDue at 0, which is still looked up.
                int.TryParse(valoreTabellaDuplicato.ChiaveRaccordo.Substring(valoreTabellaDuplicato.ChiaveRaccordo.LastIndexOf(':') + 1), out int idEntityDue);
                // The single integer id is wrapped as a key so the porting service can map it to
                // the matching cloud id.
                var IdEntityCloud = portingService.GetIdCloudFromChiaveTabellaDue(new DueKeyWrapper { IntKeys = new[] { idEntityDue } });
                // The duplicate, the resolved cloud id and the REST route go to the delete call,
                // with TBaseEntityDto choosing the DTO type used for the request.
                _bootstrapPortingUploadRestService.DeleteRecordDuplicati<TBaseEntityDto>(valoreTabellaDuplicato, IdEntityCloud, api);
            }
        }

        //metodo per il caricamento/eliminazione dei record tabelle duplicati in cloud
        private void PuliziaDati()
        {
            // The whole cleanup is skipped unless the current action response requests it.
            if (_cloudPortingActionResponse.IsCleanDuplicatedRecord)
            {
                // AziendaIngressoId must have a value here; a null from configuration makes .Value
                // throw before any table is cleaned.
                OptionManagerIdentifier.AziendeRisalita = _bootstrapPortingUploadRestService.GetAziendeRisalita(AziendaIngressoId.Value);
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("\r\n██████╗ ██╗   ██╗██╗     ██╗███████╗██╗ █████╗ \r\n██╔══██╗██║   ██║██║     ██║╚══███╔╝██║██╔══██╗\r\n██████╔╝██║   ██║██║     ██║  ███╔╝ ██║███████║\r\n██╔═══╝ ██║   ██║██║     ██║ ███╔╝  ██║██╔══██║\r\n██║     ╚██████╔╝███████╗██║███████╗██║██║  ██║\r\n╚═╝      ╚═════╝ ╚══════╝╚═╝╚══════╝╚═╝╚═╝  ╚═╝\r\n", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("Pulizia dati duplicati...", AbilitaDownloadMassivo));
                // Tables are cleaned one after another in this order, each pairing the table name
                // used to fetch duplicates with the REST route used to delete them.
                this.PulisciRecordDuplicati<MovimentoMagazzinoDto, TabTestateMagazzinoPortingService, MovimentoMagazzinoDtoSave, MovimentoMagazzinoDtoSave, MovimentoMagazzinoDto>("MovimentoMagazzino", "/api/MovimentiMagazzino");
                this.PulisciRecordDuplicati<MovimentoMagazzinoDettaglioDto, TabDettaglioMagazzinoPortingService, MovimentoMagazzinoDettaglioDtoSave, MovimentoMagazzinoDettaglioDtoSave, MovimentoMagazzinoDettaglioDto>("MovimentoMagazzinoDettaglio", "/api/MovimentiMagazzinoDettagli");
                this.PulisciRecordDuplicati<ScontrinoDto, TabTestateScontriniPortingService, ScontrinoDtoSave, ScontrinoDtoSave, ScontrinoDto>("Scontrino", "/api/Scontrini");
                this.PulisciRecordDuplicati<ScontrinoDettaglioDto, TabDettaglioScontriniPortingService, ScontrinoDettaglioDtoSave, ScontrinoDettaglioDtoSave, ScontrinoDettaglioDto>("ScontrinoDettaglio", "/api/ScontriniDettagli");
                this.PulisciRecordDuplicati<ScontrinoPagamentoDto, TabPagamentiScontriniBackOfficePortingService, ScontrinoPagamentoDtoSave, ScontrinoPagamentoDtoSave, ScontrinoPagamentoDto>("ScontrinoPagamento", "/api/ScontriniPagamenti");
                this.PulisciRecordDuplicati<FatturaDto, TabTestateFatturePortingService, FatturaDtoSave, FatturaDtoSave, FatturaDto>("Fattura", "/api/Fatture");
                this.PulisciRecordDuplicati<FatturaDettaglioDto, TabDettaglioFatturePortingService, FatturaDettaglioDtoSave, FatturaDettaglioDtoSave, FatturaDettaglioDto>("FatturaDettaglio", "/api/FattureDettagli");
                this.PulisciRecordDuplicati<FatturaPagamentoDto, TabScadenzePagamentiPortingService, FatturaPagamentoDtoSave, FatturaPagamentoDtoSave, FatturaPagamentoDto>("FatturaPagamento", "/api/FatturePagamenti");

            }
        }
        #endregion Configurazione

        #region Gestioni Errori
        /// <summary>
        /// Clearing the tuple makes the next error reaching GestioneErrore count as new, so it will
        /// be emailed and recorded again.
        /// </summary>
        public void ResetErrore()
        {
            ExceptionTuple = null;
        }

        public void GestioneErrore(Exception e)
        {
            // Common context properties are reset before anything else, including the early return
            // for token errors.
            CommonContext.ResetProperties();
            if (_cloudPortingActionResponse != null && _cloudPortingActionResponse.IsIdleMode)
            {
                // In idle mode a token failure is recognised by both the error code and the
                // message text; it is only logged and returns without touching ExceptionTuple or
                // IsErrorSent, so no email is sent.
                if (e.Message.Contains(RestSharpBaseService.CodiceTokenNonRecuperato) && e.Message.Contains("Non sono riuscito a recuperare il token"))
                {
                    OnWriteLogError(new Tuple<string, bool, Exception>("ERRORE: ", AbilitaDownloadMassivo, e));
                    OnWriteLogError(new Tuple<string, bool, Exception>("Riprovo a recuperare il token. ", AbilitaDownloadMassivo, null));
                    return;
                }
            }

            // The first error seen after ResetErrore initialises the tuple and counts as new, so
            // IsErrorSent is cleared and the error is reported.
            if (ExceptionTuple == null)
            {
                ExceptionTuple = Tuple.Create(e.GetType(), e.Message);
                IsErrorSent = false;
            }


            // A different type or message from the last recorded error counts as new; the same
            // TimeoutException with the same message twice leaves IsErrorSent true the second
            // time, so it is only logged.
            if (ExceptionTuple.Item1 != e.GetType() || ExceptionTuple.Item2 != e.Message)
            {
                IsErrorSent = false;
            }

            // The banner and error log are written for every error past the idle-mode check,
            // repeated ones included.
            OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("\r\n███████╗██████╗ ██████╗  ██████╗ ██████╗ ███████╗\r\n██╔════╝██╔══██╗██╔══██╗██╔═══██╗██╔══██╗██╔════╝\r\n█████╗  ██████╔╝██████╔╝██║   ██║██████╔╝█████╗  \r\n██╔══╝  ██╔══██╗██╔══██╗██║   ██║██╔══██╗██╔══╝  \r\n███████╗██║  ██║██║  ██║╚██████╔╝██║  ██║███████╗\r\n╚══════╝╚═╝  ╚═╝╚═╝  ╚═╝ ╚═════╝ ╚═╝  ╚═╝╚══════╝\r\n", AbilitaDownloadMassivo));
            OnWriteLogError(new Tuple<string, bool, Exception>("Il porting è stato interrotto. Verificare il problema: ", AbilitaDownloadMassivo, e));

            if (!IsErrorSent)
            {
                // LoadAllCacheDateTime is cleared only when the error is about to be reported.
                LoadAllCacheDateTime = null;
                try
                {
                    // Errors whose text contains this marker send no email, but still count as
                    // sent and update the remote last error below.
                    if (!e.ToString().Contains("[ServerTroppoCaricoChangeTracking]"))
                        SendEmailWithLog("Porting interrotto per errore", e.ToString());
                }
                catch (Exception ex) //se l'email non viene correttamente inviata aggiungo IsErrorSent alla lista degli errori che non saranno ancora inviati e consento l'invio dell'errore al cloud
                {
                    IsErrorSent = false;
                    // Because the recorded message joins the mail failure with the original, a
                    // later identical error no longer matches it and the email is attempted again.
                    ExceptionTuple = Tuple.Create(e.GetType(), ex.Message + " " + e.Message);
                    if (IsUpload && !IsUploadDocumenti)
                        _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadLastErrorUpdate(ex.Message + " " + e.Message);
                    else if (IsUploadDocumenti)
                        _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadDocumentiLastErrorUpdate(ex.Message + " " + e.Message);
                    else
                        _bootstrapPortingDownloadRestService?.VelroVelCloudPortingDownloadLastErrorUpdate(ex.Message + " " + e.Message, OptionManagerIdentifier.ChangeTrackingCurrentVersion);
                    // Returning here skips the update below, since the combined message was
                    // already sent in this branch.
                    return;
                }
                // The error is marked as sent and recorded, so identical repeats are only logged
                // until the type or message changes.
                IsErrorSent = true;
                ExceptionTuple = Tuple.Create(e.GetType(), e.Message);

                // The last error goes to the upload service for plain uploads, to its document
                // endpoint when IsUploadDocumenti is set whatever IsUpload is, and otherwise to
                // the download service with the current change-tracking version.
                if (IsUpload && !IsUploadDocumenti)
                    _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadLastErrorUpdate(e.Message);
                else if (IsUploadDocumenti)
                    _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadDocumentiLastErrorUpdate(e.Message);
                else
                    _bootstrapPortingDownloadRestService?.VelroVelCloudPortingDownloadLastErrorUpdate(e.Message, OptionManagerIdentifier.ChangeTrackingCurrentVersion);
            }
        }

        /// <summary>
        /// log4net is configured only once per repository; the file is looked up in the PathDll
        /// folder, defaulting to log4net.config, and a missing file throws FileLoadException
        /// instead of running unconfigured.
        /// </summary>
        public void InizializzaLog4Net(string nomeFile = null)
        {
            if (!LogManager.GetRepository().Configured)
            {
                var logRepository = new DirectoryInfo(PathDll);
                string nomeFileLog = "log4net.config";
                if (nomeFile != null)
                {
                    nomeFileLog = nomeFile;
                }
                // The path is joined with a backslash, so it assumes Windows path separators.
                var logCfg = new FileInfo(logRepository.FullName + "\\" + nomeFileLog);
                if (logCfg.Exists == false)
                {
                    throw new FileLoadException(string.Format("The configuration file {0} does not exist", logCfg));
                }
                XmlConfigurator.Configure(logCfg);
            }
        }

        public string GetDueCoreDirectoryPath()
        {
            // Without a configured folder name the default equals the replaced text, so the path
            // comes back unchanged.
            string directory = OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.NomeCartellaDueCore ?? "DUE.CORE";
            // Every "DUE.CORE" in the path is replaced, e.g. folder "X" turns "C:\App\DUE.CORE"
            // into "C:\App\X".
            return DueCoreDirectoryPath.Replace("DUE.CORE", directory);
        }
        #endregion Gestioni Errori
    }
}
