// A replacement of the VelroVel Cloud REST API for this machine (stubs/CloudApi/): the control plane
// /api/VelroVelCloudPorting/<method>?clientIdentifier=..., as BaseBootstrapPortingRestService and the upload and download
// Bootstrap services call it. It keeps each client's WebApiConnectedClient, answers Actions from it, records what the PUT
// calls send, clears a field on its acknowledgement and serves the lookups from the entities it holds.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Core.Dto.Objects;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.CloudApi
{
    public class ControlPlane
    {
        public const string Percorso = "/api/VelroVelCloudPorting/";

        private const string CodiceValutaDefault = "ValutaCodiceDefault";
        private static readonly string[] CodiciFormati = { "FORMATO01", "FORMATO02", "FORMATO03", "FORMATO04", "FORMATO05" };
        private static readonly Dictionary<string, decimal> CoefficientiPorzioni = new Dictionary<string, decimal>
        {
            { "INTERO01", 1m }, { "MEZZO01", 0.5m }, { "TERZO01", 0.3333m }, { "QUARTO01", 0.25m },
        };

        /// <summary>
        /// Le tabelle del cloud che GetRecordTabellaDuplicati nomina, con la risorsa delle loro entità.
        /// </summary>
        private static readonly Dictionary<string, string> RisorseTabelle = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "MovimentoMagazzino", "MovimentiMagazzino" }, { "MovimentoMagazzinoDettaglio", "MovimentiMagazzinoDettagli" },
            { "Scontrino", "Scontrini" }, { "ScontrinoDettaglio", "ScontriniDettagli" }, { "ScontrinoPagamento", "ScontriniPagamenti" },
            { "Fattura", "Fatture" }, { "FatturaDettaglio", "FattureDettagli" }, { "FatturaPagamento", "FatturePagamenti" },
        };

        private static readonly PerformanceCounter Cpu = new PerformanceCounter("Processor", "% Processor Time", "_Total");

        private readonly StatoCloud _stato;

        public ControlPlane(StatoCloud stato)
        {
            _stato = stato;
            Cpu.NextValue();
        }

        public object Esegui(Richiesta richiesta)
        {
            var metodo = richiesta.Percorso.Substring(Percorso.Length);
            var clientIdentifier = richiesta.Query["clientIdentifier"] ?? richiesta.ClientToken.ClientIdentifier;
            var client = _stato.Client.FirstOrDefault(x => x.ClientIdentifier == clientIdentifier)
                         ?? throw new RichiestaException(400, "ClientNonRegistrato", $"Il client '{clientIdentifier}' non ha chiesto un token.");
            client.UpdClientTime = DateTime.Now;

            switch (richiesta.Metodo)
            {
                case "GET":
                    return Leggi(metodo, richiesta, client);
                case "POST":
                    return Calcola(metodo, richiesta, client);
                case "PUT":
                    Aggiorna(metodo, richiesta, client);
                    _stato.Salva();
                    return null;
                default:
                    throw new RichiestaException(405, "MetodoNonAmmesso", richiesta.Metodo);
            }
        }

        #region Azioni e letture
        private object Leggi(string metodo, Richiesta richiesta, WebApiConnectedClient client)
        {
            var aziendaClient = richiesta.Utente?.AziendaId;
            switch (metodo)
            {
                case "Actions":
                    return Actions(client);
                case "ServerCurrentCpuUsage":
                    return Cpu.NextValue();
                case "ChangeTrackingCurrentVersion":
                    return _stato.VersioneChangeTracking;
                case "ChangeTrackingChangedTables":
                    var versione = Id(richiesta, "changeTrackingLastVersion") ?? 0;
                    return _stato.Modifiche.Where(x => x.SYS_CHANGE_VERSION > versione).ToList();
                case "IsDownloadNodiIndipendentiAbilitabile":
                    // Il nodo è indipendente se l'azienda scrive le anagrafiche del porting su se stessa.
                    var aziendaIngressoId = Id(richiesta, "aziendaIngressoId");
                    var azienda = _stato.Trova("Aziende", aziendaIngressoId) ?? throw AziendaNonTrovata(aziendaIngressoId);
                    var scrittura = azienda.Value<long?>("AziendaScritturaPortingAnagraficheId");
                    return scrittura == null || scrittura == aziendaIngressoId;
                case "GruppoAbilitativoDto":
                    return _stato.Trova("GruppiAbilitativi", Id(richiesta, "gruppoAbilitativoId"));
                case "AziendeRisalita":
                    return AziendeRisalita(Id(richiesta, "aziendaId"));
                case "RecordTabellaDuplicati":
                    return RecordDuplicati(richiesta.Query["nomeTabella"]);
                case "IdCloudUnitaMisuraTipo":
                    return Entita("UnitaMisuraTipi", x => Uguale(x, "Codice", richiesta.Query["codice"])).FirstOrDefault()?.Value<long?>("Id");
                case "OpzioneValutaCodiceDefault":
                    return ValutaCodiceDefault(aziendaClient);
                case "FaseDocumentoConfermata":
                    return Entita("FasiDocumenti", x => x.Value<int?>("StatusDocumentoType") == 1).FirstOrDefault();
                case "AllTipoDocumentoDto":
                    return Entita("TipiDocumenti");
                case "PosizioniDistribuibiliDto":
                    return Entita("Posizioni", x => x.Value<bool?>("IsDistribuibile") == true);
                case "ProprietaCausaleDocumentoDto":
                    return Entita("ProprietaCausaliDocumenti");
                case "ProprietaCausaleDocumentoDettaglioDto":
                    return Entita("ProprietaCausaliDocumentiDettagli");
                case "AllLinguaDto":
                    return Entita("Lingue");
                case "AllCausaleRigaDocumentoDto":
                    return Entita("CausaliRigheDocumenti");
                case "AllEntitaDto":
                    return Entita("Entita");
                case "AllCuraTraportoDto":
                    return Entita("CureTrasporti");
                case "ListiniRistorazione":
                    return Entita("Listini", x => x.Value<bool?>("IsEsclusivoRistorazione") == true);
                case "VariantiProdottoPorzione":
                    return Entita("VariantiProdotti", x => x.Value<decimal?>("CoefficienteMoltiplicativo") != null);
                case "AllValuteDiSistemaDto":
                case "AllValutaDtoFromAziendaRoot":
                    return EntitaAziendaRadice("Valute", aziendaClient);
                case "AllImpostaDtoFromAziendaRoot":
                    return EntitaAziendaRadice("Imposte", aziendaClient);
                case "AllUnitaMisuraDtoFromAziendaRoot":
                    return EntitaAziendaRadice("UnitaMisura", aziendaClient);
                case "AllCausaleDocumentoDtoFromAziendaRoot":
                    return EntitaAziendaRadice("CausaliDocumenti", aziendaClient);
                default:
                    throw new RichiestaException(404, "NotFound", $"GET {metodo} non esiste nel piano di controllo.");
            }
        }

        /// <summary>
        /// Le azioni per il client: ogni campo della risposta dal campo dello stato con lo stesso nome, o con Set/Run
        /// davanti (VelroVelCloudPortingSmtpTo da SetVelroVelCloudPortingSmtpTo, ScriptsOnDemand da RunScriptsOnDemand).
        /// </summary>
        private static CloudPortingActionResponse Actions(WebApiConnectedClient client)
        {
            var risposta = new CloudPortingActionResponse();
            foreach (var proprieta in typeof(CloudPortingActionResponse).GetProperties())
            {
                var valore = new[] { proprieta.Name, "Set" + proprieta.Name, "Run" + proprieta.Name }
                    .Select(x => typeof(WebApiConnectedClient).GetProperty(x)?.GetValue(client))
                    .FirstOrDefault(x => x != null);
                if (valore != null)
                {
                    proprieta.SetValue(risposta, valore);
                }
            }

            return risposta;
        }
        #endregion

        #region Calcoli
        private object Calcola(string metodo, Richiesta richiesta, WebApiConnectedClient client)
        {
            var corpo = richiesta.CorpoJson;
            switch (metodo)
            {
                case "Bootstrap":
                    return Bootstrap(corpo.ToObject<Bootstrap>(), richiesta.Utente?.AziendaId);
                case "TabOpzioniClonaNegozio":
                case "TabOpzioniClonaPostazione":
                case "TabOpzioniClonaUtente":
                case "TabOpzioniRipristinaNegozio":
                    return TabOpzioni((JObject)corpo);
                case "InizializzaRistorazione":
                    InizializzaRistorazione(richiesta.Utente?.AziendaId);
                    return null;
                case "AddCombinationsRistorazione":
                    AddCombinationsRistorazione(corpo.ToObject<List<long>>(), richiesta.Utente?.AziendaId);
                    return null;
                case "ExcludedPortingIds":
                    // Le esclusioni sono entità della risorsa EsclusioniPorting: la tabella DUE e la chiave esclusa.
                    var tabellaDue = corpo?.Value<string>("TabellaDue");
                    return _stato.Risorsa("EsclusioniPorting").Where(x => string.Equals(x.Value<string>("TabellaDue"), tabellaDue, StringComparison.OrdinalIgnoreCase))
                        .Select(x => x.Value<string>("ChiaveDue")).ToList();
                default:
                    throw new RichiestaException(404, "NotFound", $"POST {metodo} non esiste nel piano di controllo.");
            }
        }

        /// <summary>
        /// La risposta della bootstrap dall'azienda d'ingresso: i suoi campi che BootstrapResponse porta, il path di
        /// risalita e la valuta di default; il gruppo abilitativo deve esistere.
        /// </summary>
        private BootstrapResponse Bootstrap(Bootstrap bootstrap, long? aziendaClient)
        {
            var azienda = _stato.Trova("Aziende", bootstrap?.AziendaIngressoId) ?? throw AziendaNonTrovata(bootstrap?.AziendaIngressoId);
            if (_stato.Trova("GruppiAbilitativi", bootstrap.GruppoAbilitativoId) == null)
            {
                throw new RichiestaException(200, "GruppoAbilitativoNonTrovato", $"Il gruppo abilitativo {bootstrap.GruppoAbilitativoId} non esiste.");
            }

            var campi = new JObject(azienda.Properties().Where(x => typeof(BootstrapResponse).GetProperty(x.Name) != null));
            var risposta = campi.ToObject<BootstrapResponse>();
            risposta.SoftwareType = bootstrap.SoftwareType ?? risposta.SoftwareType;
            risposta.PathRisalitaAziendeNegozio = AziendeRisalita(bootstrap.AziendaIngressoId);
            risposta.ValutaCodiceDefault = ValutaCodiceDefault(bootstrap.AziendaIngressoId ?? aziendaClient);
            return risposta;
        }

        /// <summary>
        /// Le opzioni DUE da clonare o ripristinare: quelle dell'azienda, del magazzino, della postazione o dell'utente
        /// d'origine (i campi ...Lettura dell'input), ognuno con le sue righe (il negozio senza postazione né utente, la
        /// postazione senza utente), con le descrizioni e le opzioni non clonabili.
        /// </summary>
        private TabOpzioniResponseObject TabOpzioni(JObject input)
        {
            var condizioni = input.Properties().Where(x => x.Value.Type != JTokenType.Null)
                .Select(x => new { Campo = x.Name.Replace("Lettura", string.Empty), Valore = x.Value.Value<long>() }).ToList();
            var senzaValore = new[] { "PostazioneId", "UtenteId" }.Where(x => condizioni.All(c => c.Campo != x)).ToList();
            return new TabOpzioniResponseObject
            {
                TabOpzioni = Entita("TabOpzioni", x => condizioni.All(c => x.Value<long?>(c.Campo) == c.Valore) && senzaValore.All(c => x.Value<long?>(c) == null))
                    .Select(x => x.ToObject<Core.Entities.Due.TabOpzioni>()).ToList(),
                TabOpzioniDescrizione = Entita("TabOpzioniDescrizioni").Select(x => x.ToObject<Core.Entities.Due.TabOpzioniDescrizione>()).ToList(),
                TabOpzioniNonClonabili = Entita("TabOpzioniNonClonabili").Select(x => x.ToObject<Core.Entities.Due.TabOpzioniNonClonabili>()).ToList(),
            };
        }

        /// <summary>
        /// Crea le varianti della ristorazione che il client rinomina e combina: i formati FORMATO01-05 e le porzioni
        /// (con il loro coefficiente), quelle che mancano.
        /// </summary>
        private void InizializzaRistorazione(long? aziendaId)
        {
            var varianti = _stato.Risorsa("VariantiProdotti");
            var nuove = CodiciFormati.ToDictionary(x => x, x => (decimal?)null)
                .Concat(CoefficientiPorzioni.Select(x => new KeyValuePair<string, decimal?>(x.Key, x.Value)))
                .Where(x => !varianti.Any(v => Uguale(v, "Codice", x.Key)))
                .Select(x => StatoCloud.SenzaNull(new JObject
                {
                    ["Id"] = _stato.NuovoId(), ["AziendaId"] = aziendaId, ["Codice"] = x.Key, ["Descrizione"] = x.Key,
                    ["IsEsclusivoRistorazione"] = true, ["CoefficienteMoltiplicativo"] = x.Value, ["DataCreaz"] = DateTime.Now,
                })).ToList();
            varianti.AddRange(nuove);
            _stato.Modificato();
        }

        /// <summary>
        /// Una combinazione della ristorazione per ogni variante data che non ne ha ancora una.
        /// </summary>
        private void AddCombinationsRistorazione(List<long> idsVarianteProdotto, long? aziendaId)
        {
            var combinazioni = _stato.Risorsa("Combinazioni");
            foreach (var id in idsVarianteProdotto ?? new List<long>())
            {
                var variante = _stato.Trova("VariantiProdotti", id) ?? throw new RichiestaException(200, "VarianteProdottoNonTrovata", $"La variante {id} non esiste.");
                if (combinazioni.Any(x => x["CombinazioniDettagli"]?.Any(d => d.Value<long?>("VarianteProdottoId") == id) == true))
                {
                    continue;
                }

                combinazioni.Add(StatoCloud.SenzaNull(new JObject
                {
                    ["Id"] = _stato.NuovoId(), ["AziendaId"] = aziendaId, ["Codice"] = variante["Codice"], ["Descrizione"] = variante["Descrizione"],
                    ["IsEsclusivoRistorazione"] = true, ["DataCreaz"] = DateTime.Now,
                    ["CombinazioniDettagli"] = new JArray(new JObject { ["Id"] = _stato.NuovoId(), ["VarianteProdottoId"] = id }),
                }));
            }

            _stato.Modificato();
        }
        #endregion

        #region Aggiornamenti e conferme
        /// <summary>
        /// PUT X: il valore del corpo va nel campo dello stato X, o RunX, SetX, SetVelroVelCloudPortingX,
        /// VelroVelCloudPortingX, UpdX (il primo che esiste); null azzera il campo (la conferma). Un campo XTime accanto
        /// prende l'ora del valore, e i parametri della query che nominano un campo dello stato vanno in quel campo.
        /// </summary>
        private static void Aggiorna(string metodo, Richiesta richiesta, WebApiConnectedClient client)
        {
            var corpo = richiesta.CorpoJson;
            switch (metodo)
            {
                case "IsAlive":
                    client.UpdVelroVelCloudPortingTime = DateTime.Now;
                    return;
                case "RunConteggiDueJson":
                    var conteggi = corpo.ToObject<RunConteggiDueJsonDto>();
                    client.RunConteggiDueJson = conteggi?.IsAbilita;
                    client.RunConteggiDueJsonDate = conteggi?.DataEsercizio;
                    return;
            }

            var campo = new[] { metodo, "Run" + metodo, "Set" + metodo, "SetVelroVelCloudPorting" + metodo, "VelroVelCloudPorting" + metodo, "Upd" + metodo }
                .Select(x => typeof(WebApiConnectedClient).GetProperty(x))
                .FirstOrDefault(x => x != null) ?? throw new RichiestaException(404, "NotFound", $"PUT {metodo} non esiste nel piano di controllo.");
            var valore = campo.PropertyType == typeof(string) && corpo.Type != JTokenType.String && corpo.Type != JTokenType.Null
                ? richiesta.Corpo
                : corpo.ToObject(campo.PropertyType);
            campo.SetValue(client, valore);
            typeof(WebApiConnectedClient).GetProperty(campo.Name + "Time")?.SetValue(client, valore == null ? (DateTime?)null : DateTime.Now);

            foreach (var chiave in richiesta.Query.AllKeys.Where(x => x != null && x != "clientIdentifier"))
            {
                var campoQuery = typeof(WebApiConnectedClient).GetProperties().FirstOrDefault(x => x.Name.Equals(chiave, StringComparison.OrdinalIgnoreCase));
                var testo = richiesta.Query[chiave];
                campoQuery?.SetValue(client, string.IsNullOrEmpty(testo) ? null : new JValue(testo).ToObject(campoQuery.PropertyType));
            }
        }
        #endregion

        #region Aiuti
        private IEnumerable<JObject> Entita(string risorsa, Func<JObject, bool> condizione = null)
        {
            return _stato.RisorsaConViste(risorsa).Where(x => !StatoCloud.IsEliminata(x)).Where(condizione ?? (x => true)).OrderBy(x => x.Value<long?>("Id")).ToList();
        }

        private static bool Uguale(JObject entita, string campo, string valore)
        {
            return string.Equals(entita.Value<string>(campo), valore, StringComparison.OrdinalIgnoreCase);
        }

        private static long? Id(Richiesta richiesta, string parametro)
        {
            return long.TryParse(richiesta.Query[parametro], out var id) ? id : (long?)null;
        }

        private static RichiestaException AziendaNonTrovata(long? aziendaId)
        {
            return new RichiestaException(200, "AziendaNonTrovata", $"L'azienda {aziendaId} non esiste.");
        }

        /// <summary>
        /// Gli id delle aziende padri, dal campo AziendaIdCsvPathRisalita dell'azienda.
        /// </summary>
        private List<long> PathRisalita(JObject azienda)
        {
            return (azienda?.Value<string>("AziendaIdCsvPathRisalita") ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => long.Parse(x.Trim())).ToList();
        }

        /// <summary>
        /// L'azienda e le sue aziende padri, ciascuna con il suo path di risalita.
        /// </summary>
        private List<PathRisalitaAziendaObject> AziendeRisalita(long? aziendaId)
        {
            var azienda = _stato.Trova("Aziende", aziendaId) ?? throw AziendaNonTrovata(aziendaId);
            return new[] { aziendaId.Value }.Concat(PathRisalita(azienda)).Distinct()
                .Select(x => new PathRisalitaAziendaObject { AziendaId = x, PathRisalitaAziendeIds = PathRisalita(_stato.Trova("Aziende", x)) })
                .ToList();
        }

        /// <summary>
        /// Le entità della risorsa che appartengono all'azienda radice dell'azienda del client: quella, sul suo path di
        /// risalita, che non ha padri.
        /// </summary>
        private IEnumerable<JObject> EntitaAziendaRadice(string risorsa, long? aziendaId)
        {
            var radice = aziendaId == null ? null : AziendeRisalita(aziendaId).FirstOrDefault(x => !x.PathRisalitaAziendeIds.Any())?.AziendaId;
            return Entita(risorsa, x => x.Value<long?>("AziendaId") == radice);
        }

        /// <summary>
        /// Il codice della valuta di default: l'opzione ValutaCodiceDefault (Codice, valore in Descrizione) dell'azienda
        /// o della più vicina sul suo path di risalita.
        /// </summary>
        private string ValutaCodiceDefault(long? aziendaId)
        {
            var aziende = aziendaId == null ? new List<long>() : AziendeRisalita(aziendaId).Select(x => x.AziendaId).ToList();
            return Entita("Opzioni", x => Uguale(x, "Codice", CodiceValutaDefault) && aziende.Contains(x.Value<long?>("AziendaId") ?? 0))
                .OrderBy(x => aziende.IndexOf(x.Value<long>("AziendaId")))
                .FirstOrDefault()?.Value<string>("Descrizione");
        }

        /// <summary>
        /// Le ChiaveRaccordo che compaiono più volte in un'azienda fra le entità della tabella.
        /// </summary>
        private List<RigheDuplicatePorting> RecordDuplicati(string nomeTabella)
        {
            if (nomeTabella == null || !RisorseTabelle.TryGetValue(nomeTabella, out var risorsa))
            {
                throw new RichiestaException(200, "TabellaNonGestita", $"La tabella '{nomeTabella}' non ha una risorsa.");
            }

            return Entita(risorsa, x => x.Value<string>("ChiaveRaccordo") != null)
                .GroupBy(x => new { AziendaId = x.Value<long?>("AziendaId"), ChiaveRaccordo = x.Value<string>("ChiaveRaccordo") })
                .Where(x => x.Count() > 1)
                .Select(x => new RigheDuplicatePorting { NomeTabella = nomeTabella, AziendaId = x.Key.AziendaId, ChiaveRaccordo = x.Key.ChiaveRaccordo, NumeroOccorrenze = x.Count() })
                .ToList();
        }
        #endregion
    }
}
