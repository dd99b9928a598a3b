using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using log4net;
using Newtonsoft.Json;
using RestSharp;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Rest;
using VelroVel.Cloud.Core.Exception;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Il client RestSharp delle Web API del cloud (Config.VelroVelCloud.WebApi.WebApiAddress), con il token Bearer.
    /// Le risposte arrivano nella busta ApiResponseDto: un result_code valorizzato è un errore del server, una risposta
    /// HTTP non riuscita solleva un'eccezione con il corpo della risposta (per esempio "error":"UserDisabled"), e un
    /// record non trovato (404) dà null. Il token è uno per processo, chiesto quando manca e rinnovato a un 401.
    /// </summary>
    public abstract class BasePortingRestService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static string _token;

        protected readonly OptionManagerIdentifier _optionManagerIdentifier;
        private readonly RestSharpBaseService _restSharpBaseService;
        private readonly RestClient _restClient;

        protected OptionManagerService OptionManagerService { get; }

        /// <summary>
        /// I millisecondi di un secondo: i timeout delle richieste sono scritti in secondi per questo valore.
        /// </summary>
        protected const int ParamTimeoutWrapper = 1000;

        protected BasePortingRestService(OptionManagerIdentifier optionManagerIdentifier)
        {
            _optionManagerIdentifier = optionManagerIdentifier;
            OptionManagerService = new OptionManagerService(optionManagerIdentifier);
            var webApi = optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi;
            _restSharpBaseService = new RestSharpBaseService(optionManagerIdentifier, webApi?.WebApiAddress, webApi?.ClientIdentifier);
            _restClient = new RestClient(webApi?.WebApiAddress ?? string.Empty);
        }

        #region Richieste
        /// <summary>
        /// La busta intera: il chiamante legge result_code, error_message e data.
        /// </summary>
        public ApiResponseDto<T> SendRequest<T>(IRestRequest request)
        {
            return Execute<ApiResponseDto<T>>(request, null);
        }

        /// <summary>
        /// Il dato della risposta; null se il record non esiste.
        /// </summary>
        public T SendRequest<T>(IRestRequest request, DueKeyWrapper dueKeyWrapper)
        {
            var response = Execute<ApiResponseDto<T>>(request, dueKeyWrapper);
            ThrowIfResultCode(response, dueKeyWrapper);
            return response == null ? default : response.data;
        }

        public ApiResponseDto<object> SendRequest(IRestRequest request, DueKeyWrapper dueKeyWrapper)
        {
            var response = Execute<ApiResponseDto<object>>(request, dueKeyWrapper);
            ThrowIfResultCode(response, dueKeyWrapper);
            return response;
        }

        /// <summary>
        /// Come SendRequest, ma i conflitti di indice univoco e di vincolo (IndexUnique, StatementConflicted) tornano al
        /// chiamante nella busta, che li gestisce.
        /// </summary>
        public ApiResponseDto<T> SendRequestForApiResponse<T>(IRestRequest request, DueKeyWrapper dueKeyWrapper)
        {
            var response = Execute<ApiResponseDto<T>>(request, dueKeyWrapper);
            if (response?.result_code != "IndexUnique" && response?.result_code != "StatementConflicted")
            {
                ThrowIfResultCode(response, dueKeyWrapper);
            }

            return response;
        }

        /// <summary>
        /// Una pagina di una ricerca ($filter, $page, $pagesize).
        /// </summary>
        public QueryResultDto<T> SendRequestForQueryResult<T>(IRestRequest request, DueKeyWrapper dueKeyWrapper = null)
        {
            return SendRequest<QueryResultDto<T>>(request, dueKeyWrapper);
        }

        public T SendSimpleRequest<T>(IRestRequest request)
        {
            return SendRequest<T>(request, null);
        }

        /// <summary>
        /// Le chiavi DUE della tabella che il cloud esclude dal caricamento forzato; nessuna se il cloud non ne dà.
        /// </summary>
        protected List<string> GetExcludedPortingIds(ExcludedPortingIdsRequest excludedPortingIdsRequest)
        {
            var request = new RestRequest("/api/VelroVelCloudPorting/ExcludedPortingIds", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("clientIdentifier", _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.ClientIdentifier, ParameterType.QueryString);
            request.AddJsonBody(excludedPortingIdsRequest);
            return SendRequest<List<string>>(request, null) ?? new List<string>();
        }

        /// <summary>
        /// Il corpo della risposta così com'è: l'immagine in base64.
        /// </summary>
        public string SendSimpleRequestForImage(IRestRequest request)
        {
            return ExecuteRaw(request, null)?.Content;
        }
        #endregion

        #region Log
        public void WriteDoubleLogInfo(string message)
        {
            Log.Info(message);
            Console.WriteLine($"{DateTime.Now} - {message}");
        }

        public void WriteDoubleLogError(string message, Exception e = null)
        {
            Log.Error(message, e);
            Console.WriteLine($"{DateTime.Now} - {message}{(e != null ? " -> " + e.Message : string.Empty)}");
        }
        #endregion

        private T Execute<T>(IRestRequest request, DueKeyWrapper dueKeyWrapper) where T : class
        {
            var response = ExecuteRaw(request, dueKeyWrapper);
            return response == null ? null : JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// Esegue la richiesta con il token; un 401 rinnova il token una volta. 404 dà null.
        /// </summary>
        private IRestResponse ExecuteRaw(IRestRequest request, DueKeyWrapper dueKeyWrapper)
        {
            var response = ExecuteWithToken(request, false);
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                response = ExecuteWithToken(request, true);
            }

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            if (!response.IsSuccessful)
            {
                var messaggio = $"{request.Method} {request.Resource} {dueKeyWrapper}: {response.ErrorMessage} {response.Content}";
                WriteDoubleLogError(messaggio);
                throw new FwkException(((int)response.StatusCode).ToString(), messaggio, response.ErrorException);
            }

            return response;
        }

        private IRestResponse ExecuteWithToken(IRestRequest request, bool isRinnovaToken)
        {
            if (isRinnovaToken || string.IsNullOrEmpty(_token))
            {
                _token = _restSharpBaseService.GetTokenRemoto();
            }

            request.AddOrUpdateParameter("Authorization", $"Bearer {_token}", ParameterType.HttpHeader);
            return _restClient.Execute(request);
        }

        private void ThrowIfResultCode<T>(ApiResponseDto<T> response, DueKeyWrapper dueKeyWrapper)
        {
            if (!string.IsNullOrEmpty(response?.result_code))
            {
                WriteDoubleLogError($"{response.result_code} {dueKeyWrapper}: {response.error_message}");
                throw new FwkException(response.result_code, response.error_message);
            }
        }
    }
}
