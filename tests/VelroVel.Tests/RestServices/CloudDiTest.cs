using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Tests.RestServices
{
    /// <summary>
    /// Il contesto con cui ChangeTrackingUpload costruisce i rest service, per i test: un cloud su 127.0.0.1 che dà il
    /// token, registra ogni richiesta e risponde con la busta vuota (o con Risposte[percorso]), e un database DUE vuoto.
    /// </summary>
    public sealed class CloudDiTest : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly DatabaseDueVuoto _databaseDue = new DatabaseDueVuoto();

        public CloudDiTest()
        {
            // Port 0 makes the system pick a free port. The socket is stopped at once so that
            // HttpListener can bind that same port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            // This must follow Start, because Ascolta loops only while IsListening is true and
            // would return at once otherwise.
            Task.Run(Ascolta);

            var config = new RootConfig();
            // This is the same address the listener serves, so every web API call from the service
            // under test reaches Ascolta.
            config.VelroVelCloud.WebApi.WebApiAddress = $"http://127.0.0.1:{port}/";
            config.VelroVelCloud.Configuration.AziendaIngressoId = 1;
            config.Due.Database.DataSource = _databaseDue.DataSource;
            config.Due.Database.Username = "due";
            OptionManagerIdentifier = new OptionManagerIdentifier { Config = config, CtThreadType = CtThreadType.CtUp };
            Inizializzazione = new InizializzazioneService();
        }

        public OptionManagerIdentifier OptionManagerIdentifier { get; }

        public InizializzazioneService Inizializzazione { get; }

        /// <summary>
        /// Le richieste ricevute, "METODO percorso?query", senza quelle del token.
        /// </summary>
        public List<string> Richieste { get; } = new List<string>();

        /// <summary>
        /// I corpi delle richieste, nell'ordine di Richieste.
        /// </summary>
        public List<string> Corpi { get; } = new List<string>();

        /// <summary>
        /// Keys are absolute paths without the query, such as "/api/MovimentiMagazzino/9". Values
        /// are returned as the JSON body unchanged.
        /// </summary>
        public Dictionary<string, string> Risposte { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Il testo dei comandi ricevuti dal database DUE.
        /// </summary>
        public List<string> ComandiDue => _databaseDue.Comandi;

        public Dictionary<string, Dictionary<string, string>> RigheDue => _databaseDue.Righe;

        public void Dispose()
        {
            // Closing makes the blocked GetContext throw, which Ascolta catches to leave its loop.
            _listener.Close();
            _databaseDue.Dispose();
        }

        private void Ascolta()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext blocks until a request arrives. Either exception here means the
                // listener was closed, so the thread ends.
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                var url = context.Request.Url;
                string risposta;
                if (url.AbsolutePath == "/token")
                {
                    risposta = "{\"access_token\":\"token\"}";
                }
                else
                {
                    // The body is read before taking the lock, so the lock is held only while
                    // adding to the lists.
                    var corpo = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Both entries are added under one lock, so Corpi[i] is always the body of
                    // Richieste[i].
                    lock (Richieste)
                    {
                        // Percent escapes in the path and query are decoded so that tests can
                        // compare readable text.
                        Richieste.Add($"{context.Request.HttpMethod} {Uri.UnescapeDataString(url.PathAndQuery)}");
                        Corpi.Add(corpo);
                    }
                    // The lookup uses only the path, so the same response serves a path whatever
                    // its query string.
                    risposta = Risposte.TryGetValue(url.AbsolutePath, out var data) ? data : "{\"data\":null}";
                }

                var bytes = Encoding.UTF8.GetBytes(risposta);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // No status code is set, so every answer goes out with the default status.
                context.Response.Close();
            }
        }
    }
}
