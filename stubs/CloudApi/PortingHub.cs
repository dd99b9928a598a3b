// A replacement of the VelroVel Cloud REST API for this machine (stubs/CloudApi/): the SignalR 2 hub PortingHub at
// /signalr, as AllTablesSql uses it (HubConnection, CreateHubProxy("PortingHub"), Start, Invoke("SendNotification")).
// It offers the long polling transport only: negotiate tells the client not to try WebSockets, connect refuses the
// other transports, so the client falls back to long polling. Each notification it receives is logged.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace VelroVel.Cloud.CloudApi
{
    public class PortingHub
    {
        private const string NomeHub = "PortingHub";
        private const string MetodoNotifica = "SendNotification";
        private const string TrasportoLongPolling = "longPolling";
        private const int AttesaPollSecondi = 20;

        /// <summary>
        /// Le connessioni aperte, per ConnectionToken: l'evento rilascia il poll in attesa quando il client chiude.
        /// </summary>
        private readonly ConcurrentDictionary<string, ManualResetEventSlim> _connessioni = new ConcurrentDictionary<string, ManualResetEventSlim>();

        public (int, object) Esegui(Richiesta richiesta)
        {
            var comando = richiesta.Percorso.Substring(richiesta.Percorso.LastIndexOf('/') + 1).ToLowerInvariant();
            var connectionToken = richiesta.Query["connectionToken"] ?? string.Empty;
            var trasporto = richiesta.Query["transport"];
            switch (comando)
            {
                case "negotiate":
                    var token = Guid.NewGuid().ToString("N");
                    _connessioni[token] = new ManualResetEventSlim(false);
                    return (200, new JObject
                    {
                        ["Url"] = "/signalr",
                        ["ConnectionToken"] = token,
                        ["ConnectionId"] = token,
                        ["KeepAliveTimeout"] = null,
                        ["DisconnectTimeout"] = 30.0,
                        ["ConnectionTimeout"] = (double)AttesaPollSecondi,
                        ["TryWebSockets"] = false,
                        ["ProtocolVersion"] = richiesta.Query["clientProtocol"],
                        ["TransportConnectTimeout"] = 5.0,
                        ["LongPollDelay"] = 0.0,
                    }.ToString());

                case "connect" when trasporto != TrasportoLongPolling:
                    return (400, $"Trasporto {trasporto} non disponibile: solo {TrasportoLongPolling}.");

                case "connect":
                case "reconnect":
                    return (200, Messaggi(true));

                case "start":
                    Program.Log($"SignalR: {NomeHub} connesso ({trasporto}).");
                    return (200, "{\"Response\":\"started\"}");

                case "ping":
                    return (200, "{\"Response\":\"pong\"}");

                case "poll":
                    // Il server non manda nulla ai client: il poll resta aperto finché il client chiude o scade l'attesa.
                    if (_connessioni.TryGetValue(connectionToken, out var evento))
                    {
                        evento.Wait(TimeSpan.FromSeconds(AttesaPollSecondi));
                    }

                    return (200, Messaggi(false));

                case "send":
                    return (200, Invocazione(HttpUtility.ParseQueryString(richiesta.Corpo ?? string.Empty)["data"]));

                case "abort":
                    if (_connessioni.TryRemove(connectionToken, out var chiusa))
                    {
                        chiusa.Set();
                    }

                    Program.Log($"SignalR: {NomeHub} disconnesso.");
                    return (200, string.Empty);

                default:
                    return (404, $"SignalR: {comando} sconosciuto.");
            }
        }

        private static string Messaggi(bool isInizializzato)
        {
            var messaggio = new JObject { ["C"] = "0", ["M"] = new JArray() };
            if (isInizializzato)
            {
                messaggio["S"] = 1;
            }

            return messaggio.ToString();
        }

        /// <summary>
        /// Una chiamata del client al hub ({"H","M","A","I"}): SendNotification scrive la notifica nel log; la risposta
        /// porta l'id della chiamata, con l'errore per un hub o un metodo che non esiste.
        /// </summary>
        private static string Invocazione(string dati)
        {
            var chiamata = JObject.Parse(dati ?? "{}");
            var risposta = new JObject { ["I"] = chiamata.Value<string>("I") };
            if (string.Equals(chiamata.Value<string>("H"), NomeHub, StringComparison.OrdinalIgnoreCase)
                && string.Equals(chiamata.Value<string>("M"), MetodoNotifica, StringComparison.OrdinalIgnoreCase))
            {
                var notifica = chiamata["A"]?.First as JObject ?? new JObject();
                Program.Log($"SignalR {MetodoNotifica}: [{notifica.Value<string>("Titolo")}] {notifica.Value<string>("Messaggio")} (per {notifica.Value<string>("UserNameNotifica")})");
            }
            else
            {
                risposta["E"] = $"Il metodo {chiamata.Value<string>("H")}.{chiamata.Value<string>("M")} non esiste.";
            }

            return risposta.ToString();
        }
    }
}
