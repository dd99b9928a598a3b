/*
 * Runs the startup handshake between the porting service and the cloud web API, then applies the
 * server's answers to the local configuration. Bootstrap first claims a process-wide flag in
 * CommonContext, so a run that starts while the flag is set stops at once. It then fetches the
 * pending actions through the upload or download REST service. On a restart, or when the server
 * sets RunBootstrap, it fetches the bootstrap response and shares it through CommonContext. It
 * then sets the restaurant-database state and copies server settings into the config file through
 * ModificaConfigDaWebApi, acknowledging each one to the server. On a restart it also sends the
 * whole config back and re-checks independent-node download.
 */
namespace VelroVel.Cloud.Porting.Init
{
    using System;
    using System.Configuration;
    using VelroVel.Cloud.Core;
    using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
    using VelroVel.Cloud.Core.Entities.CloudPorting;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using VelroVel.Cloud.Porting.Services;
    using VelroVel.Cloud.Porting.Services.Base;
    using VelroVel.Cloud.Porting.Services.Base.Rest;
    using VelroVel.Cloud.Porting.Services.Config;
    using VelroVel.Cloud.Porting.Services.Config.MainConfig;

    public partial class InizializzazioneService
    {
        #region Metodi
        /// <summary>
        /// Returns false without doing anything when the shared flag is already set, and true once
        /// every step has run. IsUploadDocumenti takes precedence over IsUpload and uses the upload
        /// service with a throttled action request. Plain IsUpload uses the upload service and asks
        /// on every run. Any other run uses the download service. The response cached in
        /// _cloudPortingActionResponse is read later by ModificaConfigDaWebApi, so it must be set
        /// before that call.
        /// </summary>
        private bool Bootstrap()
        {
            #region Impedisco a più thread di fare download o upload insieme
            // A run that finds the shared flag set is logged and skipped. The second tuple item
            // passes AbilitaDownloadMassivo on to the log handler.
            if (CommonContext.IsBootstrapping)
            {
                this.OnWriteLogInfo(new Tuple<string, bool>("Non faccio la bootstrap perchè la sta già facendo un altro thread.", this.AbilitaDownloadMassivo));
                return false;
            }

            // Set before any REST call, and reset just before the final return.
            CommonContext.IsBootstrapping = true;
            #endregion

            // A new OptionManagerService is built on each run over the same
            // OptionManagerIdentifier. The SetDbValue calls below go through it.
            this.OptionManagerService = new OptionManagerService(this.OptionManagerIdentifier);
            // A plain upload asks the server for pending actions on every run, with no throttling.
            if (IsUpload && !IsUploadDocumenti)
            {
                _bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(this.OptionManagerIdentifier);

                // sto effettuando l'upload
                _cloudPortingActionResponse = this._bootstrapPortingUploadRestService.VelroVelCloudPortingActions();
            }
            else if (IsUploadDocumenti)
            {
                // The service object is rebuilt on each document-upload run, even when the cached
                // action response is reused below.
                _bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(this.OptionManagerIdentifier);
                // The request is repeated only when no response is cached, no request time is
                // stored, or the last request is more than one minute old. Example: if the last
                // request was at time T, a run at T plus 40 seconds reuses the cached response. A
                // run at T plus 65 seconds asks again and resets the time. The test is
                // AddMinutes(1) < Now, so a run exactly one minute later still reuses the cache.
                if (_cloudPortingActionResponse == null
                    || (!this.BootstrapUploadDocumentiDateTime.HasValue || (_cloudPortingActionResponse != null && BootstrapUploadDocumentiDateTime.HasValue && BootstrapUploadDocumentiDateTime.Value.AddMinutes(1) < DateTime.Now)))
                {
                    _cloudPortingActionResponse = this._bootstrapPortingUploadRestService.VelroVelCloudPortingActions();
                    // The time is taken after the call returns, so the one-minute window starts at
                    // the end of the last request.
                    this.BootstrapUploadDocumentiDateTime = DateTime.Now;
                }
            }
            else
            {
                // Any run that is neither an upload nor a document upload is a download run.
                _bootstrapPortingDownloadRestService = new BootstrapPortingDownloadRestService(this.OptionManagerIdentifier);

                // sto effettuando il download
                _cloudPortingActionResponse = this._bootstrapPortingDownloadRestService.VelroVelCloudPortingActions();
            }

            // Publishes the response on the identifier that is passed to every service created
            // below, including the change-tracking service.
            this.OptionManagerIdentifier.CloudPortingActionResponse = _cloudPortingActionResponse;

            // After a program restart, the stored server token option is emptied. The
            // null-conditional skips this when the option object is absent.
            if (this.IsProgramRestarted)
            {
                this.OptionManagerService.VelroVelCloudPorting_TokenServer?.SetDbValue(string.Empty);
            }

            // The bootstrap response is refreshed only on a restart or when the server sets
            // RunBootstrap. Otherwise both the CommonContext cache and the identifier keep their
            // current values.
            if (this.IsProgramRestarted || (_cloudPortingActionResponse != null && _cloudPortingActionResponse.RunBootstrap == true))
            {
                // A server-requested bootstrap discards the cached response, which forces a new
                // call below. A restart without that request reuses any response already cached.
                if (_cloudPortingActionResponse != null && _cloudPortingActionResponse.RunBootstrap == true)
                {
                    CommonContext.BootstrapResponse = null;
                }

                if (this.IsUpload)
                {
                    #region Upload

                    // The server is called only when nothing is cached. Either way, the identifier
                    // ends up holding the same object as CommonContext.
                    if (CommonContext.BootstrapResponse == null)
                    {
                        // SoftwareType stays null unless the config forces the restaurant
                        // database. A null anywhere in the config chain counts as not forced.
                        SoftwareType? forceDbRistorazione = null;
                        if (this.OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsRistorazioneDbForzato == true)
                        {
                            forceDbRistorazione = SoftwareType.Ristorazione;
                        }

                        // AziendaIngressoId and GruppoAbilitativoId are read with .Value, so both
                        // must hold values here, otherwise InvalidOperationException is thrown.
                        CommonContext.BootstrapResponse = this._bootstrapPortingUploadRestService.Bootstrap(new Bootstrap()
                        {
                            AziendaIngressoId = this.AziendaIngressoId.Value,
                            LinguaTagIETF = this.LinguaTagIetf,
                            GruppoAbilitativoId = this.GruppoAbilitativoId.Value,
                            SoftwareType = forceDbRistorazione,
                        });

                        this.OptionManagerIdentifier.BootstrapResponse = CommonContext.BootstrapResponse;
                    }
                    else
                    {
                        // Reuses the cached response. In this method, only a RunBootstrap request
                        // clears that cache, so the server is called again only after such a
                        // request.
                        this.OptionManagerIdentifier.BootstrapResponse = CommonContext.BootstrapResponse;
                    }

                    // The request is acknowledged only when the server made it, and only after the
                    // new response has been stored on the identifier.
                    if (_cloudPortingActionResponse != null && _cloudPortingActionResponse.RunBootstrap == true)
                    {
                        this._bootstrapPortingUploadRestService.UpdateRunBootstrap();
                    }

                    // Runs only on upload, after the identifier holds the current bootstrap
                    // response.
                    this.SetUrlForScontrinoSmart();

                    #region Recupero se è attivo il motore di calcolo online
                    // Each online calculation flag is stored as 1 or 0. A missing bootstrap
                    // response or a null flag stores 0.
                    bool isFidelity = this.OptionManagerIdentifier?.BootstrapResponse?.IsDueRetailFidelityMotoreCalcoloOnline == true;
                    this.OptionManagerService.Fidelity_MotoreCalcoloOnline.SetDbValue(isFidelity ? 1 : 0);

                    bool isCoupon = this.OptionManagerIdentifier?.BootstrapResponse?.IsDueRetailCouponMotoreCalcoloOnline == true;
                    this.OptionManagerService.Coupon_MotoreCalcoloOnline.SetDbValue(isCoupon ? 1 : 0);
                    #endregion
                    #endregion


                }
                else
                {

                    // The download path mirrors the upload path using the download service. It
                    // does not set the receipt URL or the two online calculation options.
                    if (CommonContext.BootstrapResponse == null)
                    {
                        SoftwareType? forceDbRistorazione = null;
                        if (this.OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsRistorazioneDbForzato == true)
                        {
                            forceDbRistorazione = SoftwareType.Ristorazione;
                        }

                        CommonContext.BootstrapResponse = this._bootstrapPortingDownloadRestService.Bootstrap(new Bootstrap()
                        {
                            AziendaIngressoId = this.AziendaIngressoId.Value,
                            LinguaTagIETF = this.LinguaTagIetf,
                            GruppoAbilitativoId = this.GruppoAbilitativoId.Value,
                            SoftwareType = forceDbRistorazione,
                        });


                        this.OptionManagerIdentifier.BootstrapResponse = CommonContext.BootstrapResponse;
                    }
                    else
                    {
                        this.OptionManagerIdentifier.BootstrapResponse = CommonContext.BootstrapResponse;
                    }

                    if (_cloudPortingActionResponse != null && _cloudPortingActionResponse.RunBootstrap == true)
                    {
                        this._bootstrapPortingDownloadRestService.UpdateRunBootstrap();
                    }
                }
            }

            #region Controllo DB Ristorazione
            // Runs on every completed run, whatever the mode, after the identifier holds any
            // refreshed bootstrap response. The log line then reports the IsRistorazioneDb value
            // read back from the identifier.
            VelroVel.Cloud.Porting.Services.ChangeTracking.ChangeTrackingPortingService changeTrackingService = new VelroVel.Cloud.Porting.Services.ChangeTracking.ChangeTrackingPortingService(this.OptionManagerIdentifier);
            changeTrackingService.SetIsRistorazioneDb();
            this.OnWriteLogInfo(new Tuple<string, bool>($"SONO DATABASE RISTORAZIONE? {this.OptionManagerIdentifier?.IsRistorazioneDb}", this.AbilitaDownloadMassivo));
            #endregion

            // Document-upload runs skip applying server settings. Those settings are applied only
            // during upload and download runs.
            if (!IsUploadDocumenti)
            {
                this.ModificaConfigDaWebApi();
            }

            // On a restart, the full text of the config file is sent through the service of the
            // current mode. The null-conditional skips the call when that service field was never
            // set.
            if (this.IsProgramRestarted)
            {
                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService?.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService?.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }

                // Independent-node download is re-checked on a restart, after
                // ModificaConfigDaWebApi may have changed it. A null flag counts as off. When the
                // check refuses, a FwkException propagates out of Bootstrap.
                if (this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownloadSuNodoIndipendente == true)
                {
                    this.CheckIsDownloadNodiIndipendentiAbilitabile();
                }
            }

            // Cleared only here, at the end of a run that passed the guard.
            CommonContext.IsBootstrapping = false;

            return true;
        }

        /// <summary>
        /// Asks the server, through the service of the current mode, whether independent-node
        /// download is allowed. It returns normally when allowed and throws FwkException otherwise,
        /// so callers use it as a gate before the option is turned on.
        /// </summary>
        private void CheckIsDownloadNodiIndipendentiAbilitabile()
        {
            bool isDownloadNodiIndipendentiAbilitabile = false;

            // Reads the group and company ids from the VelroVelCloud section of the config, not
            // from the AziendaIngressoId and GruppoAbilitativoId properties that Bootstrap sends.
            if (this.IsUpload)
            {
                isDownloadNodiIndipendentiAbilitabile = this._bootstrapPortingUploadRestService.IsDownloadNodiIndipendentiAbilitabile(this.OptionManagerIdentifier.Config.VelroVelCloud.Configuration.GruppoAbilitativoId, this.OptionManagerIdentifier.Config.VelroVelCloud.Configuration.AziendaIngressoId);
            }
            else
            {
                isDownloadNodiIndipendentiAbilitabile = this._bootstrapPortingDownloadRestService.IsDownloadNodiIndipendentiAbilitabile(this.OptionManagerIdentifier.Config.VelroVelCloud.Configuration.GruppoAbilitativoId, this.OptionManagerIdentifier.Config.VelroVelCloud.Configuration.AziendaIngressoId);
            }

            if (!isDownloadNodiIndipendentiAbilitabile)
            {
                throw new VelroVel.Cloud.Core.Exception.FwkException("ErroreGenerico", "L'opzione del CT denominata IsAbilitaDownloadSuNodiIndipendenti non può essere attivata perchè il gruppo abilitativo è configurato per scrivere dati in un nodo diverso da quello corrente. Ricordo che la funzionalità IsAbilitaDownloadSuNodiIndipendenti funziona solo nel caso di nodi che scrivono solo su se stessi e non su nodo padre.");
            }
        }

        /// <summary>
        /// Metodo che modifica la conf con le info della web api
        /// </summary>
        private void ModificaConfigDaWebApi()
        {
            #region Dati della risposta della web
            // Each block follows the same order: set the value on the in-memory config, save the
            // whole config with ConfigReader.Writer, then call the matching Update on the REST
            // service of the current mode. Some blocks also send the full config text with
            // VelroVelCloudPortingConfigUpdate. An empty or null recipient string is treated as
            // not sent, and Smtp is created when it is missing.
            if (!string.IsNullOrEmpty(this._cloudPortingActionResponse.VelroVelCloudPortingSmtpTo))
            {
                (this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.Smtp ??= new Smtp()).To = _cloudPortingActionResponse.VelroVelCloudPortingSmtpTo;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingSmtpTo();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingSmtpTo();
                }
            }

            // Nullable settings from the server are applied only when present. A missing value
            // leaves the local setting as it is, while a present false is written like any other
            // value.
            if (this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaAggiornamentoDatabaseLog.HasValue)
            {
                ConfigurationVelroVelCloudPorting config = this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration;
                config.AbilitaAggiornamentoDatabaseLog = this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaAggiornamentoDatabaseLog.Value;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingAbilitaAggiornamentoDatabaseLog();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingAbilitaAggiornamentoDatabaseLog();
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaLogRemotoLivelloWarning.HasValue)
            {
                ConfigurationVelroVelCloudPorting config = this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration;
                config.AbilitaLogRemotoLivelloWarning = this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaLogRemotoLivelloWarning.Value;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloWarning();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloWarning();
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaLogRemotoLivelloError.HasValue)
            {
                ConfigurationVelroVelCloudPorting config = this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration;
                config.AbilitaLogRemotoLivelloError = this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaLogRemotoLivelloError.Value;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloError();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloError();
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaLancioScriptSuSynctool.HasValue)
            {
                // Here the nullable itself is assigned rather than .Value. Inside this HasValue
                // block, both give the same stored value.
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.AbilitaLancioScriptSuSynctool = this._cloudPortingActionResponse.VelroVelCloudPortingAbilitaLancioScriptSuSynctool;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingAbilitaLancioScriptSuSynctool();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingAbilitaLancioScriptSuSynctool();
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaDownload.HasValue)
            {
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownload = this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaDownload;

                // Turning download off also turns off independent-node download before the file is
                // saved, so this write never stores the second flag as on with download off.
                if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaDownload.Value == false)
                {
                    this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownloadSuNodoIndipendente = false;
                }

                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingIsAbilitaDownload();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingIsAbilitaDownload();
                }

                // After the acknowledgement, the full config text is sent, so the server receives
                // both download flags as they were just saved.
                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente.HasValue)
            {
                // Enabling is checked before anything is written. A refused request throws and
                // leaves the file unchanged. Disabling skips the check.
                // Enabling download on an independent node enables download too; disabling it
                // leaves download as it is.
                if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente.Value)
                {
                    this.CheckIsDownloadNodiIndipendentiAbilitabile();
                    this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownload = true;
                }

                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownloadSuNodoIndipendente = this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente;

                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente();
                }

                // As in the download block, the full config text is sent after the
                // acknowledgement.
                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }

            // Upload enablement is saved and acknowledged, but unlike the download flags, the
            // config text is not sent again here.
            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaUpload.HasValue)
            {
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaUpload = _cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaUpload;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingIsAbilitaUpload();
                }
                else
                {
                    this._bootstrapPortingDownloadRestService.UpdateVelroVelCloudPortingIsAbilitaUpload();
                }
            }

            // The restaurant refresh flag is not stored locally. Only upload runs acknowledge it,
            // so a download run leaves it unacknowledged.
            if (this.IsUpload)
            {
                if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshDatiRistorazione.HasValue)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingIsAbilitaRefreshDatiRistorazione();
                }
            }

            // The next three refresh flags are only acknowledged, and only through the upload
            // service. When that service field was never set, the null-conditional skips the call.
            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati.HasValue)
            {
                this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati();
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshPrezziVendita.HasValue)
            {
                this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingIsAbilitaRefreshPrezziVendita();
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshCausali.HasValue)
            {
                this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingIsAbilitaRefreshCausali();
            }

            // From here on, each saved setting is acknowledged and then followed by a full config
            // upload through the same service.
            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti.HasValue)
            {
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaBackgroundPortingDocumenti = _cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti();
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService?.UpdateVelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti();
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino.HasValue)
            {
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaCheckChiaveRaccordoMovimentiMagazzino = _cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino();
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService?.UpdateVelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino();
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }

            // The batch row count and the CPU threshold are copied as received. This code applies
            // no range to them, so whatever number the server sends reaches the file.
            if (this._cloudPortingActionResponse.VelroVelCloudPortingBatchRowBackgroudPortingDocumenti.HasValue)
            {
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.BatchRowBackgroudPortingDocumenti = _cloudPortingActionResponse.VelroVelCloudPortingBatchRowBackgroudPortingDocumenti;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingBatchRowBackgroudPortingDocumenti();
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService?.UpdateVelroVelCloudPortingBatchRowBackgroudPortingDocumenti();
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }

            if (this._cloudPortingActionResponse.VelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti.HasValue)
            {
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.SogliaServerCpuUsageBackgroudPortingDocumenti = _cloudPortingActionResponse.VelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti;
                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti();
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService?.UpdateVelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti();
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }

            // The status request is not stored in the config. It is acknowledged, and the config
            // text sent, only through the upload service, and both calls are skipped when that
            // service is null.
            if (this._cloudPortingActionResponse.IsStatusBackgroundPortingDocumentiRequested.HasValue)
            {
                this._bootstrapPortingUploadRestService?.UpdateVelroVelCloudPortingIsStatusBackgroundPortingDocumentiRequested();
                this._bootstrapPortingUploadRestService?.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
            }
        #endregion

            #region Modifica WebApi
            // A new web API address replaces both WebApiAddress and AutoUpdateServer with the same
            // value, and is then saved, acknowledged and sent with the config text. An empty or
            // null address leaves both unchanged.
            if (!string.IsNullOrEmpty(this._cloudPortingActionResponse.VelroVelCloudPortingWebApiAddress))
            {
                this.OptionManagerIdentifier.Config.VelroVelCloud.WebApi.WebApiAddress = _cloudPortingActionResponse.VelroVelCloudPortingWebApiAddress;
                this.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.AutoUpdateServer = _cloudPortingActionResponse.VelroVelCloudPortingWebApiAddress;

                ConfigReader.Writer(this.OptionManagerIdentifier?.Config);

                if (this.IsUpload)
                {
                    this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingWebApiAddress();
                    this._bootstrapPortingUploadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
                else
                {
                    this._bootstrapPortingDownloadRestService?.UpdateVelroVelCloudPortingWebApiAddress();
                    this._bootstrapPortingDownloadRestService.VelroVelCloudPortingConfigUpdate(ConfigReader.ReadAllText());
                }
            }
            #endregion
        }
        #endregion
    }
}
