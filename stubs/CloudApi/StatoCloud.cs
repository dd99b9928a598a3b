// A replacement of the VelroVel Cloud REST API for this machine (stubs/CloudApi/): the state it keeps.
// Users, connected clients and entities live in memory; CloudApi.seed.json sets them at start and every change
// is written to CloudApi.state.json in the program's folder, so that a run can be inspected.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using VelroVel.Cloud.Core.Dto.ChangeTracking;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Core.Entities.Licenze;

namespace VelroVel.Cloud.CloudApi
{
    /// <summary>
    /// Un utente che può chiedere il token, con l'azienda a cui appartiene.
    /// </summary>
    public class UtenteCloud
    {
        public string Username { get; set; }
        public string Roles { get; set; }
        public long? AziendaId { get; set; }
    }

    /// <summary>
    /// Lo stato del cloud: gli utenti, i client connessi (WebApiConnectedClient, per ClientIdentifier) e le entità
    /// per risorsa (/api/&lt;Risorsa&gt;), ciascuna un oggetto JSON con il suo Id. Ogni accesso passa dal lock dello stato.
    /// </summary>
    public class StatoCloud
    {
        #region Proprietà
        public long UltimoId { get; set; }
        public long VersioneChangeTracking { get; set; }
        public List<UtenteCloud> Utenti { get; set; } = new List<UtenteCloud>();
        public List<WebApiConnectedClient> Client { get; set; } = new List<WebApiConnectedClient>();
        public Dictionary<string, List<JObject>> Entita { get; set; } = new Dictionary<string, List<JObject>>();

        /// <summary>
        /// Le modifiche delle entità, con la versione del change tracking a cui sono avvenute, per il download.
        /// </summary>
        public List<ChangeTrackingChangedTableObject> Modifiche { get; set; } = new List<ChangeTrackingChangedTableObject>();

        [JsonIgnore]
        public string FileStato { get; private set; }
        #endregion

        #region Caricamento e salvataggio
        public static StatoCloud Carica(string fileIniziale, string fileStato)
        {
            var stato = File.Exists(fileIniziale)
                ? JsonConvert.DeserializeObject<StatoCloud>(File.ReadAllText(fileIniziale))
                : new StatoCloud();
            stato.FileStato = fileStato;
            stato.Entita = new Dictionary<string, List<JObject>>(stato.Entita, StringComparer.OrdinalIgnoreCase);
            var idUsati = stato.Entita.Values.SelectMany(x => x).Select(x => (long?)x.Value<long?>("Id") ?? 0)
                .Concat(stato.Client.Select(x => x.Id));
            stato.UltimoId = Math.Max(stato.UltimoId, idUsati.DefaultIfEmpty(0).Max());
            stato.Salva();
            return stato;
        }

        public void Salva()
        {
            File.WriteAllText(FileStato, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public long NuovoId() => ++UltimoId;
        #endregion

        #region Entità
        public List<JObject> Risorsa(string risorsa)
        {
            if (!Entita.TryGetValue(risorsa, out var lista))
            {
                Entita[risorsa] = lista = new List<JObject>();
            }

            return lista;
        }

        /// <summary>
        /// Le entità della risorsa e delle sue viste (Posizioni comprende Posizioni/Sale e Posizioni/Tavoli).
        /// </summary>
        public IEnumerable<JObject> RisorsaConViste(string risorsa)
        {
            return Entita.Where(x => x.Key.Equals(risorsa, StringComparison.OrdinalIgnoreCase)
                                     || x.Key.StartsWith(risorsa + "/", StringComparison.OrdinalIgnoreCase))
                .SelectMany(x => x.Value);
        }

        public JObject Trova(string risorsa, long? id)
        {
            return id == null ? null : RisorsaConViste(risorsa).FirstOrDefault(x => x.Value<long?>("Id") == id);
        }

        public static bool IsEliminata(JObject entita) => entita.Value<bool?>("IsEliminato") == true;

        /// <summary>
        /// Una modifica delle entità: avanza la versione del change tracking del cloud e scrive lo stato.
        /// </summary>
        public void Modificato()
        {
            VersioneChangeTracking++;
            Salva();
        }

        /// <summary>
        /// Una modifica di un'entità, che il download legge: avanza la versione e la registra con la risorsa, l'Id e
        /// l'operazione (I, U, D). Un aggiornamento della sola chiave di raccordo non tracciato non è registrato.
        /// </summary>
        public void Modificato(string risorsa, long id, string operazione, bool isTracciato = true)
        {
            if (isTracciato)
            {
                Modifiche.Add(new ChangeTrackingChangedTableObject { TabellaZefiro = risorsa.ToLowerInvariant(), Id = id, SYS_CHANGE_OPERATION = operazione, SYS_CHANGE_VERSION = VersioneChangeTracking + 1 });
            }

            Modificato();
        }

        /// <summary>
        /// Toglie le proprietà null, così un DTO del client con un campo non nullable lo riceve al suo default.
        /// </summary>
        public static JObject SenzaNull(JObject entita)
        {
            foreach (var proprieta in entita.Properties().ToList())
            {
                if (proprieta.Value.Type == JTokenType.Null)
                {
                    proprieta.Remove();
                }
                else if (proprieta.Value is JObject figlio)
                {
                    SenzaNull(figlio);
                }
            }

            return entita;
        }
        #endregion

        #region Filtro
        // La grammatica del $filter che il client manda: condizioni "Campo EqualTo ('valore')", "Campo Contains ('valore')"
        // e "Campo IsNull", unite da And; operatori e And senza distinzione di maiuscole.
        private static readonly Regex Condizione = new Regex(
            @"\G\s*(?<and>And\s+)?(?<campo>\w+)\s+(?:(?<op>IsNull)\b|(?<op>EqualTo|Contains)\s*\('(?<valore>.*?)'\))\s*",
            RegexOptions.IgnoreCase);

        public static Func<JObject, bool> Filtro(string filtro)
        {
            var condizioni = new List<Func<JObject, bool>>();
            var posizione = 0;
            while (!string.IsNullOrWhiteSpace(filtro) && posizione < filtro.Length)
            {
                var match = Condizione.Match(filtro, posizione);
                if (!match.Success || match.Groups["and"].Success != (posizione > 0))
                {
                    throw new RichiestaException(400, "FiltroNonValido", $"$filter non valido dal carattere {posizione}: {filtro}");
                }

                var campo = match.Groups["campo"].Value;
                var op = match.Groups["op"].Value.ToLowerInvariant();
                var valore = match.Groups["valore"].Value;
                condizioni.Add(x => Verifica(Campo(x, campo), op, valore));
                posizione += match.Length;
            }

            return x => condizioni.All(c => c(x));
        }

        /// <summary>
        /// Il campo dell'entità; se non è al primo livello, il primo che lo porta fra gli oggetti annidati (il DtoSave
        /// di un oggetto di salvataggio).
        /// </summary>
        public static JToken Campo(JObject entita, string nome)
        {
            var valore = entita.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            if (valore != null)
            {
                return valore;
            }

            return entita.Properties().Select(x => x.Value).OfType<JObject>().Select(x => Campo(x, nome)).FirstOrDefault(x => x != null);
        }

        private static bool Verifica(JToken token, string op, string valore)
        {
            if (op == "isnull")
            {
                return token == null || token.Type == JTokenType.Null;
            }

            if (token == null || token.Type == JTokenType.Null)
            {
                return false;
            }

            if (op == "contains")
            {
                return token.ToString().IndexOf(valore, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            switch (token.Type)
            {
                case JTokenType.Boolean:
                    return bool.TryParse(valore, out var booleano) && booleano == token.Value<bool>();
                case JTokenType.Integer:
                case JTokenType.Float:
                    return decimal.TryParse(valore, NumberStyles.Any, CultureInfo.InvariantCulture, out var numero) && numero == token.Value<decimal>();
                case JTokenType.Date:
                    return DateTime.TryParse(valore, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) && data == token.Value<DateTime>();
                default:
                    return string.Equals(token.ToString().TrimEnd(), valore.TrimEnd(), StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion
    }

    /// <summary>
    /// Una richiesta che il server rifiuta: lo stato HTTP e, nella busta, result_code ed error_message.
    /// </summary>
    public class RichiestaException : Exception
    {
        public int Stato { get; }
        public string Codice { get; }

        public RichiestaException(int stato, string codice, string messaggio) : base(messaggio)
        {
            Stato = stato;
            Codice = codice;
        }
    }
}
