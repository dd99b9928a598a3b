using System;
using System.Collections.Generic;
using RestSharp;
using VelroVel.Cloud.Core.Dto.Objects;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Entities.CloudPorting;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Il piano di controllo del cloud, comune a upload e download: azioni, bootstrap, stato e conferme.
    /// Ogni metodo è una chiamata a /api/VelroVelCloudPorting/ seguito dal nome del metodo senza "VelroVelCloudPorting"
    /// e senza il verbo che il metodo HTTP già dice (Get, Update, Reset); Update e Reset dello stesso valore vanno
    /// allo stesso indirizzo, e Reset manda null. GET legge, POST calcola o crea, PUT aggiorna con il valore nel corpo
    /// JSON. Ogni chiamata porta il ClientIdentifier della configurazione (clientIdentifier), con cui il server tiene lo
    /// stato del client (WebApiConnectedClient): una conferma X azzera il suo campo RunX / SetVelroVelCloudPortingX.
    /// </summary>
    public abstract class BaseBootstrapPortingRestService : BasePortingRestService
    {
        protected const string ApiVelroVelCloudPorting = "/api/VelroVelCloudPorting/";

        protected BaseBootstrapPortingRestService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        #region Richieste
        protected RestRequest NuovaRichiestaCloudPorting(string metodo, Method method)
        {
            var request = new RestRequest(ApiVelroVelCloudPorting + metodo, method)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("clientIdentifier", _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.ClientIdentifier, ParameterType.QueryString);
            return request;
        }

        /// <summary>
        /// PUT del valore nel corpo JSON; null azzera il campo sul server.
        /// </summary>
        protected void AggiornaValore(string metodo, object valore)
        {
            var request = NuovaRichiestaCloudPorting(metodo, Method.PUT);
            request.AddJsonBody(valore);
            SendRequest(request, null);
        }

        protected List<T> GetListaCloudPorting<T>(string metodo)
        {
            return SendSimpleRequest<List<T>>(NuovaRichiestaCloudPorting(metodo, Method.GET));
        }
        #endregion

        #region Azioni e bootstrap
        public CloudPortingActionResponse VelroVelCloudPortingActions()
        {
            return SendSimpleRequest<CloudPortingActionResponse>(NuovaRichiestaCloudPorting("Actions", Method.GET));
        }

        public BootstrapResponse Bootstrap(Bootstrap bootstrap)
        {
            var request = NuovaRichiestaCloudPorting("Bootstrap", Method.POST);
            request.AddJsonBody(bootstrap);
            return SendSimpleRequest<BootstrapResponse>(request);
        }

        public bool IsDownloadNodiIndipendentiAbilitabile(long? gruppoAbilitativoId, long? aziendaIngressoId)
        {
            var request = NuovaRichiestaCloudPorting("IsDownloadNodiIndipendentiAbilitabile", Method.GET);
            request.AddParameter("gruppoAbilitativoId", gruppoAbilitativoId, ParameterType.QueryString);
            request.AddParameter("aziendaIngressoId", aziendaIngressoId, ParameterType.QueryString);
            return SendSimpleRequest<bool>(request);
        }
        #endregion

        #region Stato
        public void VelroVelCloudPortingIsAlive() => AggiornaValore("IsAlive", null);

        public void UpdateIdleModeActiveTime() => AggiornaValore("IdleModeActiveTime", DateTime.Now);

        public void ResetUpdateIdleModeActiveTime() => AggiornaValore("IdleModeActiveTime", null);

        /// <summary>
        /// Il testo di Velrovel.Cloud.Porting.Config.json così com'è.
        /// </summary>
        public void VelroVelCloudPortingConfigUpdate(string config) => AggiornaValore("Config", config);
        #endregion

        #region Conferme
        public void UpdateRunBootstrap() => AggiornaValore("RunBootstrap", null);

        public void UpdateRunScriptSuSynctool(bool? valore) => AggiornaValore("RunScriptSuSynctool", valore);

        public void UpdateRunScriptSuDatabaseDue(bool? valore) => AggiornaValore("RunScriptSuDatabaseDue", valore);

        public void UpdateRunTestInvioEmail(bool? valore) => AggiornaValore("RunTestInvioEmail", valore);

        public void UpdateWindowsSchedulerIntervalMinutes(int? valore) => AggiornaValore("WindowsSchedulerIntervalMinutes", valore);

        public void UpdateRunConteggiDueJson(RunConteggiDueJsonDto runConteggiDueJsonDto) => AggiornaValore("RunConteggiDueJson", runConteggiDueJsonDto);

        public void VelroVelCloudPortingScriptsOnDemandUpdate() => AggiornaValore("ScriptsOnDemand", null);

        public void UpdateVelroVelCloudPortingSmtpTo() => AggiornaValore("SmtpTo", null);

        public void UpdateVelroVelCloudPortingAbilitaAggiornamentoDatabaseLog() => AggiornaValore("AbilitaAggiornamentoDatabaseLog", null);

        public void UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloWarning() => AggiornaValore("AbilitaLogRemotoLivelloWarning", null);

        public void UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloError() => AggiornaValore("AbilitaLogRemotoLivelloError", null);

        public void UpdateVelroVelCloudPortingAbilitaLancioScriptSuSynctool() => AggiornaValore("AbilitaLancioScriptSuSynctool", null);

        public void UpdateVelroVelCloudPortingIsAbilitaDownload() => AggiornaValore("IsAbilitaDownload", null);

        public void UpdateVelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente() => AggiornaValore("IsAbilitaDownloadSuNodoIndipendente", null);

        public void UpdateVelroVelCloudPortingIsAbilitaUpload() => AggiornaValore("IsAbilitaUpload", null);

        public void UpdateVelroVelCloudPortingIsAbilitaBackgroundPortingDocumenti() => AggiornaValore("IsAbilitaBackgroundPortingDocumenti", null);

        public void UpdateVelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzino() => AggiornaValore("IsAbilitaCheckChiaveRaccordoMovimentiMagazzino", null);

        public void UpdateVelroVelCloudPortingBatchRowBackgroudPortingDocumenti() => AggiornaValore("BatchRowBackgroudPortingDocumenti", null);

        public void UpdateVelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti() => AggiornaValore("SogliaServerCpuUsageBackgroudPortingDocumenti", null);

        public void UpdateVelroVelCloudPortingWebApiAddress() => AggiornaValore("WebApiAddress", null);
        #endregion
    }
}
