/*
 * Reads and writes the Web API token through the OptionManagerService setting, and requests a new
 * token from the server's /token endpoint as a form post carrying the configured username and
 * client id. GetTokenRemoto returns access_token only when the reply is HTTP 200 and the value is
 * non-empty. In every other case it throws FwkException with code -60, the status and the body.
 * GetTokenRemoto does not store the token it fetches, so the caller must pass it to SetTokenDB.
 */
using System.Net;
using Newtonsoft.Json;
using RestSharp;
using VelroVel.Cloud.Core.Dto.Rest;
using VelroVel.Cloud.Core.Exception;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Il token delle Web API: salvato in tabImpostazioni (VelroVelCloudPorting_TokenServer) e chiesto al server
    /// con l'utente e il ClientIdentifier della configurazione quando manca.
    /// </summary>
    public class RestSharpBaseService
    {
        /// <summary>
        /// Code given to FwkException when GetTokenRemoto obtains no token.
        /// </summary>
        public const string CodiceTokenNonRecuperato = "-60";

        private readonly OptionManagerIdentifier _optionManagerIdentifier;
        private readonly string _webApiAddress;
        private readonly string _clientIdentifier;

        public RestSharpBaseService(OptionManagerIdentifier optionManagerIdentifier, string webApiAddress, string clientIdentifier)
        {
            _optionManagerIdentifier = optionManagerIdentifier;
            _webApiAddress = webApiAddress;
            _clientIdentifier = clientIdentifier;
        }

        public string GetTokenDB(OptionManagerService optionManagerService)
        {
            return optionManagerService.VelroVelCloudPorting_TokenServer.OptionValue;
        }

        public void SetTokenDB(OptionManagerService optionManagerService, string token)
        {
            optionManagerService.VelroVelCloudPorting_TokenServer.SetDbValue(token);
        }

        public string GetTokenRemoto()
        {
            var request = new RestRequest("/token", Method.POST);
            request.AddParameter("grant_type", "password", ParameterType.GetOrPost);
            // Each null step in the configuration chain falls back to an empty string, as does a
            // null client id below. The request is still sent, and a rejection ends in the -60
            // exception.
            request.AddParameter("username", _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.Username ?? string.Empty, ParameterType.GetOrPost);
            request.AddParameter("client_id", _clientIdentifier ?? string.Empty, ParameterType.GetOrPost);

            // A new RestClient is built for each call on _webApiAddress, and the request path
            // /token is resolved against that base.
            var response = new RestClient(_webApiAddress).Execute(request);
            // A non-200 status, a null DTO or a missing access_token all leave token null or
            // empty. For example, a 401 reply gives null and reaches the throw below.
            var token = response.StatusCode == HttpStatusCode.OK ? JsonConvert.DeserializeObject<TokenDto>(response.Content)?.access_token : null;
            if (string.IsNullOrEmpty(token))
            {
                throw new FwkException(CodiceTokenNonRecuperato, $"Non sono riuscito a recuperare il token da {_webApiAddress}: {(int)response.StatusCode} {response.Content}");
            }

            return token;
        }
    }
}
