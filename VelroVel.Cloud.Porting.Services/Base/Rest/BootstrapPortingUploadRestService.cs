/*
 * Supports the upload side with three kinds of calls. Static queries open a legacy database
 * context on each call and return DUE table rows by raw SQL. Instance calls read reference lists
 * from the cloud Web API. Further calls send status, confirmations, duplicate cleanups and
 * restaurant setup back to the cloud. Every read from an entity address goes through GetEntita,
 * which asks only for the first page with a fixed page size, so entities past that page are never
 * returned. The static members need no instance, and the instance members keep no state of their
 * own beyond what the constructor hands to the base.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using RestSharp;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CuraTrasporto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.FaseDocumento;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Lingua;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Listino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione;
using VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Il piano di controllo del cloud per l'upload, le cache lette dal cloud e le tabelle DUE lette dal database locale.
    /// Le cache delle entità che le Web API espongono vanno ai loro indirizzi (/api/Valute, ...) con $filter, $page e
    /// $pagesize; le altre a /api/VelroVelCloudPorting/ come il resto del piano di controllo.
    /// </summary>
    public class BootstrapPortingUploadRestService : BaseBootstrapPortingRestService
    {
        /// <summary>
        /// The descrizione value that GetValutaAziendaleDue looks up. It is passed as a SQL
        /// parameter, not spliced into the query text.
        /// </summary>
        private const string ValutaAziendale = "ValutaAziendale";

        /// <summary>
        /// Only forwards the identifier to the base class; this class adds no fields of its own.
        /// </summary>
        public BootstrapPortingUploadRestService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        #region Tabelle DUE
        /// <summary>
        /// Static: it reads the local database, not the cloud, and needs no service instance.
        /// </summary>
        public static List<tabCausali> GetTabCausaliDue()
        {
            // A new context is opened for each call and disposed when the using block ends.
            using (var context = GlobalSettings.GetVelroVelLegacyContext())
            {
                // SqlQuery maps columns to tabCausali properties by name, so the column list must
                // match those property names. ToList runs the query while the context is still
                // open; a deferred query returned unmaterialized would be enumerated after
                // disposal.
                return context.Database.SqlQuery<tabCausali>(@"SELECT IdCausale, Causale, IdCloud, TipoCausale, TipoMovimento, Cliente, RiferimentoDDT, Magazzino, FlagVendita,
                    MovimentaDistinta, IdMagazzinoPartenza, IdMagazzinoDestinazione, AggiornaCosti, isPredefinita, CausalePrincipale, AggiornaPrezziAcquisto,
                    CausaleEsterna, CausaleEsternaTrasporto, Nascosta, CausaleMovimentoSecondario, CausaleRettificaValidazione, isMovimentaCodiceSN,
                    IsCausaleDaValidare, StatFatturato, StatVendutoCassa, StatAcquistato
                    FROM tabCausali").ToList();
            }
        }

        public static List<tabMagazzini> GetTabMagazziniDue()
        {
            using (var context = GlobalSettings.GetVelroVelLegacyContext())
            {
                // Only the key and IdCloud are read, which is enough to link each local warehouse
                // to its cloud record.
                return context.Database.SqlQuery<tabMagazzini>("SELECT IdMagazzino, IdCloud FROM tabMagazzini").ToList();
            }
        }

        public static List<tabValute> GetTabValuteDue()
        {
            using (var context = GlobalSettings.GetVelroVelLegacyContext())
            {
                return context.Database.SqlQuery<tabValute>("SELECT idValuta, Valuta, IdCloud FROM tabValute").ToList();
            }
        }

        public static List<tabImpostazioni> GetTabImpostazioniDue()
        {
            using (var context = GlobalSettings.GetVelroVelLegacyContext())
            {
                // Every tabImpostazioni row comes back. GetValutaAziendaleDue below reads just one
                // Valore from the same table.
                return context.Database.SqlQuery<tabImpostazioni>("SELECT idImpostazione, descrizione, Valore, IdCloud FROM tabImpostazioni").ToList();
            }
        }

        /// <summary>
        /// Il Valore della riga ValutaAziendale di tabImpostazioni.
        /// </summary>
        public static string GetValutaAziendaleDue()
        {
            using (var context = GlobalSettings.GetVelroVelLegacyContext())
            {
                // FirstOrDefault gives null when no row has that descrizione. With several
                // matching rows, the first one returned is used, since the query has no ORDER BY.
                return context.Database.SqlQuery<string>("SELECT Valore FROM tabImpostazioni WHERE descrizione = @descrizione",
                    new SqlParameter("@descrizione", ValutaAziendale)).FirstOrDefault();
            }
        }

        public static List<ModalitaIncasso> GetModalitaIncassoDue()
        {
            using (var context = GlobalSettings.GetVelroVelLegacyContext())
            {
                // Only the IdCloud column is selected from ModalitaIncasso.
                return context.Database.SqlQuery<ModalitaIncasso>("SELECT IdCloud FROM ModalitaIncasso").ToList();
            }
        }
        #endregion

        #region Cache cloud
        /// <summary>
        /// Reads through the base class helper by method name, unlike the GetEntita calls that go
        /// to a Web API entity address.
        /// </summary>
        public List<TipoDocumentoDto> GetAllTipoDocumentoDto() => GetListaCloudPorting<TipoDocumentoDto>("AllTipoDocumentoDto");

        /// <summary>
        /// Page 1 with page size 20000: at most 20000 causali are returned. If GetEntita yields
        /// null, ?.ToList keeps the result null rather than an empty list.
        /// </summary>
        public List<CausaleDocumentoDto> GetAllCausaleDocumentoDto() => GetEntita<CausaleDocumentoDto>("/api/CausaliDocumenti", null, "20000")?.ToList();

        public List<TipoDocumentoCausaleDocumentoDto> GetAllTipoDocumentoCausaleDocumentoDto() => GetEntita<TipoDocumentoCausaleDocumentoDto>("/api/TipiDocumentiCausaliDocumenti", null, "20000")?.ToList();

        public List<PosizioneDto> GetPosizioniDistribuibiliDto() => GetListaCloudPorting<PosizioneDto>("PosizioniDistribuibiliDto");

        public List<ProprietaCausaleDocumentoDto> GetProprietaCausaleDocumentoDto() => GetListaCloudPorting<ProprietaCausaleDocumentoDto>("ProprietaCausaleDocumentoDto");

        public List<ProprietaCausaleDocumentoDettaglioDto> GetProprietaCausaleDocumentoDettaglioDto() => GetListaCloudPorting<ProprietaCausaleDocumentoDettaglioDto>("ProprietaCausaleDocumentoDettaglioDto");

        /// <summary>
        /// Same single-page rule as the other GetEntita lists: up to 20000 items, or null.
        /// </summary>
        public List<ModalitaIncassoDto> GetAllModalitaIncassoDto() => GetEntita<ModalitaIncassoDto>("/api/ModalitaIncassi", null, "20000")?.ToList();

        public List<LinguaDto> GetAllLinguaDto() => GetListaCloudPorting<LinguaDto>("AllLinguaDto");

        public List<CausaleRigaDocumentoDto> GetAllCausaleRigaDocumentoDto() => GetListaCloudPorting<CausaleRigaDocumentoDto>("AllCausaleRigaDocumentoDto");

        public ProdottoDto GetProdottoDtoFromCodiceArticolo(string codiceArticolo)
        {
            // Page size 1 is enough because only one product is wanted. FirstOrDefault gives null
            // when nothing matches or when the page itself is null.
            return GetEntita<ProdottoDto>("/api/Prodotti", $"ArticoloCodice EqualTo ('{codiceArticolo}')", "1")?.FirstOrDefault();
        }

        public List<EntitaDto> GetAllEntitaDto() => GetListaCloudPorting<EntitaDto>("AllEntitaDto");

        public List<CuraTrasportoDto> GetAllCuraTraportoDto() => GetListaCloudPorting<CuraTrasportoDto>("AllCuraTraportoDto");

        /// <summary>
        /// Up to 20000 units of measure from the first page.
        /// </summary>
        public List<UnitaMisuraDto> GetAllUnitaMisuraDto() => GetEntita<UnitaMisuraDto>("/api/UnitaMisura", null, "20000")?.ToList();

        public List<ValutaDto> GetAllValuteDiSistemaDto() => GetListaCloudPorting<ValutaDto>("AllValuteDiSistemaDto");

        public List<FidelityTipoTransazioneDto> GetAllFidelityTipoTransazioneDto() => GetEntita<FidelityTipoTransazioneDto>("/api/FidelitiesTipiTransazioni", null, "20000")?.ToList();

        /// <summary>
        /// Reads the Valute entity address, which is a different source from
        /// GetAllValuteDiSistemaDto above.
        /// </summary>
        public List<ValutaDto> GetAllValuteDto() => GetEntita<ValutaDto>("/api/Valute", null, "20000")?.ToList();

        public string GetOpzioneValutaCodiceDefault()
        {
            return SendSimpleRequest<string>(NuovaRichiestaCloudPorting("OpzioneValutaCodiceDefault", Method.GET));
        }

        /// <summary>
        /// The fixed filter keeps only variants marked exclusive to restaurant use, up to 20000 of
        /// them.
        /// </summary>
        public List<VarianteProdottoDto> GetVariantiRistorazione() => GetEntita<VarianteProdottoDto>("/api/VariantiProdotti", "IsEsclusivoRistorazione EqualTo ('True')", "20000")?.ToList();

        public List<ListinoDto> GetListiniRistorazione() => GetListaCloudPorting<ListinoDto>("ListiniRistorazione");

        /// <summary>
        /// Sends a GET with no parameters and returns the deserialized phase.
        /// </summary>
        public FaseDocumentoDto GetFaseDocumentoConfermata()
        {
            return SendSimpleRequest<FaseDocumentoDto>(NuovaRichiestaCloudPorting("FaseDocumentoConfermata", Method.GET));
        }

        /// <summary>
        /// La prima pagina delle entità di un indirizzo delle Web API, con il filtro quando c'è.
        /// </summary>
        private IEnumerable<T> GetEntita<T>(string api, string filtro, string pageSize)
        {
            // RestSharp takes the timeout in milliseconds, so 120000 is 120 seconds.
            var request = new RestRequest(api, Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // With filtro null, no $filter is sent and the page holds the address's entities
            // unfiltered.
            if (filtro != null)
            {
                request.AddOrUpdateParameter("$filter", filtro, ParameterType.QueryString);
            }
            // Always page 1. For example, with pageSize "20000" and 25000 matching entities, only
            // the first 20000 come back.
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", pageSize, ParameterType.QueryString);
            // ?.Items passes null on when the query result is null, and every caller here keeps
            // that null with ?.ToList or ?.FirstOrDefault.
            return SendRequestForQueryResult<T>(request)?.Items;
        }
        #endregion

        #region Stato upload
        /// <summary>
        /// Each status write names its key, and the text or JSON is sent as its value.
        /// </summary>
        public void VelroVelCloudPortingUploadLastErrorUpdate(string errore) => AggiornaValore("UploadLastError", errore);

        /// <summary>
        /// The reset sends the same key as the update, with null in place of the error text.
        /// </summary>
        public void VelroVelCloudPortingUploadLastErrorReset() => AggiornaValore("UploadLastError", null);

        public void VelroVelCloudPortingUploadDocumentiLastErrorUpdate(string errore) => AggiornaValore("UploadDocumentiLastError", errore);

        public void VelroVelCloudPortingUploadDocumentiLastErrorReset() => AggiornaValore("UploadDocumentiLastError", null);

        /// <summary>
        /// Takes JSON already serialized by the caller; this method does not build or check it.
        /// </summary>
        public void VelroVelCloudPortingChangeTrackingUploadStatus(string json) => AggiornaValore("ChangeTrackingUploadStatus", json);

        public void UpdateVelroVelCloudPortingStatusBackgroundPortingDocumenti(string json) => AggiornaValore("StatusBackgroundPortingDocumenti", json);

        public void VelroVelCloudPortingConteggiDueJson(string json) => AggiornaValore("ConteggiDueJson", json);

        /// <summary>
        /// A null float? comes back as null, with no default applied.
        /// </summary>
        public float? GetServerCurrentCpuUsage()
        {
            return SendSimpleRequest<float?>(NuovaRichiestaCloudPorting("ServerCurrentCpuUsage", Method.GET));
        }
        #endregion

        #region Conferme upload
        /// <summary>
        /// These confirmations all send their key with a null value.
        /// </summary>
        public void UpdateVelroVelCloudPortingIsAbilitaRefreshDatiRistorazione() => AggiornaValore("IsAbilitaRefreshDatiRistorazione", null);

        public void UpdateVelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati() => AggiornaValore("IsAbilitaRefreshDatiUlterioriDati", null);

        public void UpdateVelroVelCloudPortingIsAbilitaRefreshPrezziVendita() => AggiornaValore("IsAbilitaRefreshPrezziVendita", null);

        public void UpdateVelroVelCloudPortingIsAbilitaRefreshCausali() => AggiornaValore("IsAbilitaRefreshCausali", null);

        public void UpdateVelroVelCloudPortingIsStatusBackgroundPortingDocumentiRequested() => AggiornaValore("IsStatusBackgroundPortingDocumentiRequested", null);

        /// <summary>
        /// The value defaults to null, so calling with no argument behaves like the confirmations
        /// above.
        /// </summary>
        public void UpdateVelroVelCloudPortingClonaRipristinaOpzioniDueJsonUpdate(string valore = null) => AggiornaValore("ClonaRipristinaOpzioniDueJson", valore);
        #endregion

        #region Abilitazioni
        public GruppoAbilitativoDto GruppoAbilitativoDto(long gruppoAbilitativoId)
        {
            var request = NuovaRichiestaCloudPorting("GruppoAbilitativoDto", Method.GET);
            // The id goes in the query string of a GET.
            request.AddParameter("gruppoAbilitativoId", gruppoAbilitativoId, ParameterType.QueryString);
            return SendSimpleRequest<GruppoAbilitativoDto>(request);
        }

        public List<PathRisalitaAziendaObject> GetAziendeRisalita(long aziendaId)
        {
            var request = NuovaRichiestaCloudPorting("AziendeRisalita", Method.GET);
            request.AddParameter("aziendaId", aziendaId, ParameterType.QueryString);
            // No empty-list fallback here, so callers get whatever the response deserializes to,
            // which can be null.
            return SendSimpleRequest<List<PathRisalitaAziendaObject>>(request);
        }
        #endregion

        #region Opzioni DUE
        public TabOpzioniResponseObject GetTabOpzioniClonaNegozio(TabOpzioniClonaNegozioInputObject input) => GetTabOpzioni("TabOpzioniClonaNegozio", input);

        public TabOpzioniResponseObject GetTabOpzioniClonaPostazione(TabOpzioniClonaPostazioneInputObject input) => GetTabOpzioni("TabOpzioniClonaPostazione", input);

        public TabOpzioniResponseObject GetTabOpzioniClonaUtente(TabOpzioniClonaUtenteInputObject input) => GetTabOpzioni("TabOpzioniClonaUtente", input);

        public TabOpzioniResponseObject GetTabOpzioniRipristinaNegozio(TabOpzioniRipristinaInputObject input) => GetTabOpzioni("TabOpzioniRipristinaNegozio", input);

        /// <summary>
        /// Shared by the four TabOpzioni calls: metodo picks the endpoint, and input is sent as the
        /// JSON body of a POST.
        /// </summary>
        private TabOpzioniResponseObject GetTabOpzioni(string metodo, object input)
        {
            var request = NuovaRichiestaCloudPorting(metodo, Method.POST);
            request.AddJsonBody(input);
            return SendSimpleRequest<TabOpzioniResponseObject>(request);
        }
        #endregion

        #region Record duplicati
        public List<RigheDuplicatePorting> GetRecordTabellaDuplicati(string nomeTabella)
        {
            var request = NuovaRichiestaCloudPorting("RecordTabellaDuplicati", Method.GET);
            // The table name is sent as a query parameter, and the cloud returns the duplicated
            // keys for that table.
            request.AddParameter("nomeTabella", nomeTabella, ParameterType.QueryString);
            return SendSimpleRequest<List<RigheDuplicatePorting>>(request);
        }

        /// <summary>
        /// Cancella dall'indirizzo api i record dell'azienda con la stessa ChiaveRaccordo, tranne quello legato al record
        /// DUE (idCloud).
        /// </summary>
        public void DeleteRecordDuplicati<TBaseEntityDto>(RigheDuplicatePorting righeDuplicatePorting, long? idCloud, string api)
            where TBaseEntityDto : BaseAziendaEntityDto
        {
            // Matches records on both ChiaveRaccordo and AziendaId, up to 20000 from the first
            // page.
            var duplicati = GetEntita<TBaseEntityDto>(api,
                $"ChiaveRaccordo EqualTo ('{righeDuplicatePorting.ChiaveRaccordo}') And AziendaId EqualTo ('{righeDuplicatePorting.AziendaId}')", "20000");

            // For example, matches with Ids 10, 11 and 12 and idCloud 11 delete 10 and 12. When
            // idCloud is null, this test keeps back no record, so every match with an Id is
            // deleted. A null result gives an empty loop.
            foreach (var duplicato in duplicati?.Where(x => x.Id != idCloud) ?? Enumerable.Empty<TBaseEntityDto>())
            {
                // Logged before the request, so the log shows which delete was being attempted.
                WriteDoubleLogInfo($"Cancello il duplicato {api}/{duplicato.Id} ({righeDuplicatePorting.ChiaveRaccordo}).");
                // The Id goes in the path, so api "/api/VariantiProdotti" and Id 10 give DELETE
                // /api/VariantiProdotti/10.
                var request = new RestRequest($"{api}/{duplicato.Id}", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The deletes are sent one after another in the order the matches came back.
                SendRequest(request, null);
            }
        }
        #endregion

        #region Ristorazione
        public void InizializzaRistorazione()
        {
            // A POST with no body: the request carries only the method name.
            SendRequest(NuovaRichiestaCloudPorting("InizializzaRistorazione", Method.POST), null);
        }

        public List<VarianteProdottoDto> GetVariantiProdottoPorzione() => GetListaCloudPorting<VarianteProdottoDto>("VariantiProdottoPorzione");

        public VarianteProdottoDto GetVarianteProdottoByCodice(string codice)
        {
            // Page size 1 with an exact match on Codice; null when no variant has that code.
            return GetEntita<VarianteProdottoDto>("/api/VariantiProdotti", $"Codice EqualTo ('{codice}')", "1")?.FirstOrDefault();
        }

        public VarianteProdottoDto PutVarianteProdotto(long id, VarianteProdottoDto varianteProdottoDto)
        {
            var request = new RestRequest("/api/VariantiProdotti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Unlike the DELETE above, the id goes in the query string, not the path, and the
            // variant travels as the JSON body.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddJsonBody(varianteProdottoDto);
            // Returns the variant as the response deserializes it.
            return SendSimpleRequest<VarianteProdottoDto>(request);
        }

        public void AddCombinationsRistorazione(List<long> idsVarianteProdotto)
        {
            var request = NuovaRichiestaCloudPorting("AddCombinationsRistorazione", Method.POST);
            // The ids are serialized as a JSON array for the body.
            request.AddJsonBody(idsVarianteProdotto);
            SendRequest(request, null);
        }

        public long? GetIdCloudUnitaMisuraTipo(string codice)
        {
            var request = NuovaRichiestaCloudPorting("IdCloudUnitaMisuraTipo", Method.GET);
            request.AddParameter("codice", codice, ParameterType.QueryString);
            // Null when the response carries no id for that code.
            return SendSimpleRequest<long?>(request);
        }
        #endregion

        #region Modalità test
        public void MovimentoMagazzinoinsUpdDel(MovimentoMagazzinoDtoIudSave movimentoMagazzinoDtoIudSave)
        {
            // Posts the save object straight to the stock movements address. The response content
            // is not read here.
            var request = new RestRequest("/api/MovimentiMagazzino", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(movimentoMagazzinoDtoIudSave);
            SendRequest(request, null);
        }
        #endregion
    }
}
