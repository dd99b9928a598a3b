using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Rest
{
    /// <summary>
    /// HTTP client for calls between servers. Credentials are optional, and each call accepts an
    /// optional timeout.
    /// </summary>
    public interface IRestService : IBaseService
    {
        /// <summary>
        /// Gets an access token from apiRoot; this method is synchronous, unlike the other calls.
        /// </summary>
        string GetToken(string apiRoot, string username = null, string password = null);

        /// <summary>
        /// Esegue una chiamata per GET
        /// </summary>
        /// <param name="apiRoot"></param>
        /// <param name="resource"></param>
        /// <returns></returns>
        Task<T> ExecuteGetAsync<T>(string apiRoot, string resource, string filter = null, string username = null, string password = null, int? timeout = null) where T : new();

        /// <summary>
        /// Esegue una chiamata per PUT
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TPayload"></typeparam>
        /// <param name="apiRoot"></param>
        /// <param name="resource"></param>
        /// <param name="payload"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        Task<T> ExecutePutAsync<T, TPayload>(string apiRoot, string resource, TPayload payload, string username = null, string password = null, int? timeout = null) where T : new() where TPayload : new();

        /// <summary>
        /// Esegue una chiamata per POST
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TPayload"></typeparam>
        /// <param name="apiRoot"></param>
        /// <param name="resource"></param>
        /// <param name="payload"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        Task<T> ExecutePostAsync<T, TPayload>(string apiRoot, string resource, TPayload payload, string username = null, string password = null, int? timeout = null) where T : new() where TPayload : new();
    }
}
