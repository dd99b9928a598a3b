using System;
using System.Net;
using System.Web.Services.Protocols;
using VelroVel.Cloud.Core.Object;
using System.Runtime.Versioning;

namespace VelroVel.Cloud.Porting.Init.WebService
{
    /// <summary>
    /// Classe Base
    /// </summary>
    /// <typeparam name="T">SoapHttpClientProtocol</typeparam>
    public class BaseWebServiceProxy<T> : IDisposable where T : SoapHttpClientProtocol, new()
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so Initialize reconfigures this same
        /// proxy instance.
        /// </summary>
        private readonly T _lazyService;

        /// <summary>
        /// Contruttore
        /// </summary>
        /// <param name="url">URL del servizio</param>
        /// <param name="timeout">timeout</param>
        public BaseWebServiceProxy(string url, int timeout)
        {
            // The proxy must exist before Initialize runs, because Initialize writes straight to
            // Service.
            _lazyService = GetNewProxy();
            Initialize(url, timeout);
        }

        /// <summary>
        /// Resituisce una nuova Proxy
        /// </summary>
        /// <returns>Proxy</returns>
        protected virtual T GetNewProxy()
        {
            // Requires the new() constraint on T; override to supply a preconfigured proxy.
            return new T();
        }

        /// <summary>
        /// Istanza del servizio
        /// </summary>
        public T Service => _lazyService;

        /// <summary>
        /// Inizializzazione dei parametri di connessione
        /// </summary>
        /// <param name="webSiteUrl">URL</param>
        /// <param name="timeout">timeout</param>
        public void Initialize(string webSiteUrl, int timeout)
        {
            Service.Url = webSiteUrl;
            Service.Timeout = timeout;
            Service.AllowAutoRedirect = true;
            Service.EnableDecompression = true;
            // An existing container is kept, so cookies from earlier calls survive a second
            // Initialize.
            if (Service.CookieContainer == null)
            {
                Service.CookieContainer = new CookieContainer();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Disposes the proxy owned by this wrapper; callers must not use Service afterwards.
            if (_lazyService != null)
            {
                _lazyService.Dispose();
            }
        }
    }
}
