// A replacement of the VelroVel Cloud REST API for this machine (stubs/CloudApi/), written from the client's own calls:
// POST /token (a plain stand-in for the sign-in), the control plane /api/VelroVelCloudPorting/..., the entity endpoints
// /api/<Resource> and the SignalR hub PortingHub at /signalr. It listens on 127.0.0.1 at the address of the shipped
// Velrovel.Cloud.Porting.Config.json (VelroVelCloud.WebApi.WebApiAddress), or at the one given as first argument.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Rest;
using VelroVel.Cloud.Core.Entities.Licenze;

namespace VelroVel.Cloud.CloudApi
{
    /// <summary>
    /// Una richiesta HTTP già letta: metodo, percorso senza barre doppie, query, corpo, e chi la fa.
    /// </summary>
    public class Richiesta
    {
        public string Metodo { get; set; }
        public string Percorso { get; set; }
        public NameValueCollection Query { get; set; }
        public string Corpo { get; set; }
        public WebApiConnectedClient ClientToken { get; set; }
        public UtenteCloud Utente { get; set; }

        /// <summary>
        /// Il corpo JSON; un corpo vuoto è null, uno che non è JSON è il suo testo.
        /// </summary>
        public JToken CorpoJson
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Corpo))
                {
                    return JValue.CreateNull();
                }

                try
                {
                    return JToken.Parse(Corpo);
                }
                catch (JsonReaderException)
                {
                    return new JValue(Corpo);
                }
            }
        }
    }

    public static class Program
    {
        private const string IndirizzoPredefinito = "http://127.0.0.1:5080/";
        private const int DurataTokenOre = 24;

        private static readonly JsonSerializerSettings ImpostazioniJson = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        private static StatoCloud _stato;
        private static ControlPlane _controlPlane;
        private static PortingHub _portingHub;

        public static void Main(string[] args)
        {
            var indirizzo = args.Length > 0 ? args[0] : IndirizzoPredefinito;
            var cartella = AppDomain.CurrentDomain.BaseDirectory;
            _stato = StatoCloud.Carica(Path.Combine(cartella, "CloudApi.seed.json"), Path.Combine(cartella, "CloudApi.state.json"));
            _controlPlane = new ControlPlane(_stato);
            _portingHub = new PortingHub();

            var listener = new HttpListener();
            listener.Prefixes.Add(indirizzo.EndsWith("/") ? indirizzo : indirizzo + "/");
            listener.Start();
            Log($"Cloud API (replacement) in ascolto su {indirizzo}; stato in {_stato.FileStato}");

            while (listener.IsListening)
            {
                var contesto = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Gestisci(contesto));
            }
        }

        public static void Log(string messaggio)
        {
            Console.WriteLine($"{DateTime.Now} - {messaggio}");
        }

        #region Smistamento
        private static void Gestisci(HttpListenerContext contesto)
        {
            var richiesta = new Richiesta
            {
                Metodo = contesto.Request.HttpMethod.ToUpperInvariant(),
                Percorso = "/" + string.Join("/", Uri.UnescapeDataString(contesto.Request.Url.AbsolutePath).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)),
                Query = HttpUtility.ParseQueryString(contesto.Request.Url.Query),
            };
            using (var lettore = new StreamReader(contesto.Request.InputStream, contesto.Request.ContentEncoding ?? Encoding.UTF8))
            {
                richiesta.Corpo = lettore.ReadToEnd();
            }

            int stato;
            object risposta;
            try
            {
                (stato, risposta) = Esegui(richiesta, contesto);
            }
            catch (RichiestaException e)
            {
                (stato, risposta) = (e.Stato, new ApiResponseDto<object> { result_code = e.Codice, error_message = e.Message });
            }
            catch (Exception e)
            {
                (stato, risposta) = (500, new ApiResponseDto<object> { result_code = "ErroreGenerico", error_message = e.Message });
            }

            Log($"{richiesta.Metodo} {contesto.Request.Url.PathAndQuery} -> {stato}");
            try
            {
                var testo = risposta as string ?? JsonConvert.SerializeObject(risposta, ImpostazioniJson);
                var byteRisposta = Encoding.UTF8.GetBytes(testo);
                contesto.Response.StatusCode = stato;
                contesto.Response.ContentType = "application/json; charset=utf-8";
                contesto.Response.ContentLength64 = byteRisposta.Length;
                contesto.Response.OutputStream.Write(byteRisposta, 0, byteRisposta.Length);
                contesto.Response.Close();
            }
            catch (Exception e)
            {
                Log($"Risposta non inviata: {e.Message}");
            }
        }

        private static (int, object) Esegui(Richiesta richiesta, HttpListenerContext contesto)
        {
            if (richiesta.Percorso.Equals("/token", StringComparison.OrdinalIgnoreCase) && richiesta.Metodo == "POST")
            {
                return Token(richiesta, contesto.Request.RemoteEndPoint?.Address?.ToString());
            }

            if (!Autorizza(richiesta, contesto.Request.Headers["Authorization"]))
            {
                return (401, new { Message = "Token mancante, scaduto o sconosciuto." });
            }

            if (richiesta.Percorso.StartsWith("/signalr", StringComparison.OrdinalIgnoreCase))
            {
                return _portingHub.Esegui(richiesta);
            }

            if (richiesta.Percorso.StartsWith(ControlPlane.Percorso, StringComparison.OrdinalIgnoreCase))
            {
                lock (_stato)
                {
                    return (200, Busta(_controlPlane.Esegui(richiesta)));
                }
            }

            if (richiesta.Percorso.StartsWith("/api/", StringComparison.OrdinalIgnoreCase))
            {
                lock (_stato)
                {
                    return Entita(richiesta);
                }
            }

            return (404, new ApiResponseDto<object> { result_code = "NotFound", error_message = richiesta.Percorso });
        }

        public static ApiResponseDto<object> Busta(object dato) => new ApiResponseDto<object> { data = dato };
        #endregion

        #region Token
        /// <summary>
        /// Il sign-in: un token per un utente che esiste (grant_type=password, username, client_id). Il client che lo
        /// chiede è registrato alla prima volta (AddClientTime) e il token, con il suo utente, resta nel suo stato.
        /// </summary>
        private static (int, object) Token(Richiesta richiesta, string indirizzoIp)
        {
            var form = HttpUtility.ParseQueryString(richiesta.Corpo ?? string.Empty);
            if (form["grant_type"] != "password")
            {
                return (400, new { error = "unsupported_grant_type" });
            }

            var clientIdentifier = form["client_id"];
            if (string.IsNullOrEmpty(clientIdentifier))
            {
                return (400, new { error = "invalid_client", error_description = "client_id mancante." });
            }

            lock (_stato)
            {
                // The password in the form is never read: any known username gets a token. An
                // OAuth 2.0 password grant also checks the password.
                var utente = _stato.Utenti.FirstOrDefault(x => string.Equals(x.Username, form["username"], StringComparison.OrdinalIgnoreCase));
                if (utente == null)
                {
                    return (400, new { error = "invalid_grant", error_description = $"Utente '{form["username"]}' sconosciuto." });
                }

                var adesso = DateTime.Now;
                var client = _stato.Client.FirstOrDefault(x => x.ClientIdentifier == clientIdentifier);
                if (client == null)
                {
                    client = new WebApiConnectedClient { Id = _stato.NuovoId(), ClientIdentifier = clientIdentifier, AddClientTime = adesso };
                    _stato.Client.Add(client);
                }

                client.Token = Guid.NewGuid().ToString("N");
                client.TokenUsername = utente.Username;
                client.Roles = utente.Roles;
                client.TokenIssuedTime = adesso;
                client.TokenExpireTime = adesso.AddHours(DurataTokenOre);
                client.UpdClientTime = adesso;
                client.ClientIndirizzoIP = indirizzoIp;
                _stato.Salva();

                return (200, new TokenDto
                {
                    access_token = client.Token,
                    token_type = "bearer",
                    expires_in = DurataTokenOre * 3600,
                    userName = utente.Username,
                    roles = utente.Roles,
                    issued = client.TokenIssuedTime.Value.ToUniversalTime().ToString("R"),
                    expires = client.TokenExpireTime.Value.ToUniversalTime().ToString("R"),
                });
            }
        }

        private static bool Autorizza(Richiesta richiesta, string authorization)
        {
            const string bearer = "Bearer ";
            if (authorization == null || !authorization.StartsWith(bearer, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var token = authorization.Substring(bearer.Length).Trim();
            lock (_stato)
            {
                richiesta.ClientToken = _stato.Client.FirstOrDefault(x => x.Token == token && x.TokenExpireTime > DateTime.Now);
                richiesta.Utente = _stato.Utenti.FirstOrDefault(x => x.Username == richiesta.ClientToken?.TokenUsername);
            }

            return richiesta.ClientToken != null;
        }
        #endregion

        #region Entità
        /// <summary>
        /// /api/&lt;Risorsa&gt;[/id]: POST crea con un nuovo Id, GET legge per id o cerca ($filter, $page, $pagesize),
        /// PUT aggiorna (?id= o /id), DELETE cancella per id o per ?chiaveRaccordo=. Un'entità cancellata resta, con
        /// IsEliminato e DataEliminazione: GET per id la legge ancora, le ricerche la saltano.
        /// </summary>
        private static (int, object) Entita(Richiesta richiesta)
        {
            var segmenti = richiesta.Percorso.Substring("/api/".Length).Split('/').ToList();
            long? id = null;
            if (segmenti.Count > 1 && long.TryParse(segmenti.Last(), out var idPercorso))
            {
                id = idPercorso;
                segmenti.RemoveAt(segmenti.Count - 1);
            }
            else if (long.TryParse(richiesta.Query["id"], out var idQuery))
            {
                id = idQuery;
            }

            var risorsa = string.Join("/", segmenti);
            var entita = _stato.Risorsa(risorsa);
            switch (richiesta.Metodo)
            {
                case "POST":
                    var nuova = richiesta.CorpoJson as JObject ?? throw new RichiestaException(400, "CorpoNonValido", "Il corpo deve essere un oggetto JSON.");
                    nuova["Id"] = _stato.NuovoId();
                    if (nuova.Value<long?>("AziendaId") == null && richiesta.Utente?.AziendaId != null)
                    {
                        nuova["AziendaId"] = richiesta.Utente.AziendaId;
                    }

                    nuova["DataCreaz"] = DateTime.Now;
                    nuova["UsernameCreaz"] = richiesta.Utente?.Username;
                    entita.Add(StatoCloud.SenzaNull(nuova));
                    _stato.Modificato(risorsa, (long)nuova["Id"], "I");
                    return (200, Busta(nuova));

                case "GET" when id != null:
                    var trovata = entita.FirstOrDefault(x => x.Value<long?>("Id") == id);
                    return trovata == null ? NonTrovata(risorsa, id) : (200, Busta(trovata));

                case "GET":
                    var filtrate = entita.Where(x => !StatoCloud.IsEliminata(x)).Where(StatoCloud.Filtro(richiesta.Query["$filter"])).OrderBy(x => x.Value<long?>("Id")).ToList();
                    var pagina = int.TryParse(richiesta.Query["$page"], out var numeroPagina) && numeroPagina > 0 ? numeroPagina : 1;
                    var dimensione = int.TryParse(richiesta.Query["$pagesize"], out var numeroRighe) && numeroRighe > 0 ? numeroRighe : filtrate.Count;
                    return (200, Busta(new QueryResultDto<JObject>
                    {
                        TotalItems = filtrate.Count,
                        Items = filtrate.Skip((pagina - 1) * dimensione).Take(dimensione).ToList(),
                    }));

                case "PUT":
                    var daAggiornare = entita.FirstOrDefault(x => x.Value<long?>("Id") == id);
                    if (daAggiornare == null)
                    {
                        return NonTrovata(risorsa, id);
                    }

                    var modifiche = richiesta.CorpoJson as JObject ?? throw new RichiestaException(400, "CorpoNonValido", "Il corpo deve essere un oggetto JSON.");
                    daAggiornare.Merge(modifiche, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                    daAggiornare["Id"] = id;
                    daAggiornare["DataMod"] = DateTime.Now;
                    daAggiornare["UsernameMod"] = richiesta.Utente?.Username;
                    StatoCloud.SenzaNull(daAggiornare);
                    _stato.Modificato(risorsa, id.Value, "U", modifiche.Value<bool?>("IsAggiornaChiaveRaccordoNotTracking") != true);
                    return (200, Busta(daAggiornare));

                case "DELETE":
                    var chiaveRaccordo = richiesta.Query["chiaveRaccordo"];
                    var cancellate = entita.Where(x => !StatoCloud.IsEliminata(x) && (id != null
                        ? x.Value<long?>("Id") == id
                        : chiaveRaccordo != null && string.Equals(x.Value<string>("ChiaveRaccordo"), chiaveRaccordo, StringComparison.OrdinalIgnoreCase))).ToList();
                    if (cancellate.Count == 0)
                    {
                        return NonTrovata(risorsa, id ?? (object)chiaveRaccordo);
                    }

                    foreach (var cancellata in cancellate)
                    {
                        cancellata["IsEliminato"] = true;
                        cancellata["DataEliminazione"] = DateTime.Now;
                        _stato.Modificato(risorsa, (long)cancellata["Id"], "D");
                    }

                    return (200, Busta(cancellate.Count));

                default:
                    return (405, new ApiResponseDto<object> { result_code = "MetodoNonAmmesso", error_message = richiesta.Metodo });
            }
        }

        private static (int, object) NonTrovata(string risorsa, object chiave)
        {
            return (404, new ApiResponseDto<object> { result_code = "NotFound", error_message = $"{risorsa} {chiave} non trovato." });
        }
        #endregion
    }
}
