/*
 * Synchronises local tabDettaglioMagazzino rows with the cloud /api/MovimentiMagazzinoDettagli
 * endpoint through RestSharp, turning each local key into a POST, PUT or DELETE. ExecutePorting
 * collects the keys to process and hands each one to the inherited ExecuteAction. POST and PUT
 * fall back to each other: a POST that hits IndexUnique switches to PUT, and a PUT with no known
 * cloud id falls back to POST. Failed calls go through ManageErrors, which may re-send the header
 * or the article, or create unit conversions; a true result makes the caller retry with the same
 * wrapper. Cloud ids obtained are written back to the local row through AggiornaIdCloudDue.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabDettaglioMagazzinoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the insert and update DTOs from the local row and reads and stores the cloud id
        /// kept against each local key.
        /// </summary>
        private readonly TabDettaglioMagazzinoPortingService _tabDettaglioMagazzinoPortingService;
        /// <summary>
        /// Used only by ManageErrors, to re-send the header row when the cloud reports a
        /// StatementConflicted error naming dbo.MovimentoMagazzino.
        /// </summary>
        private readonly TabTestateMagazzinoPortingRestService _tabTestateMagazzinoPortingRestService;
        /// <summary>
        /// Used by ManageErrors and ExecuteDelete to re-send the article or to create
        /// UnitaMisuraConversione records when the cloud reports NotFoundUnitaMisuraConversione.
        /// </summary>
        private readonly TabArticoliPortingRestService _tabArticoliPortingRestService;
        /// <summary>
        /// True only while ExecuteDelete is re-running itself after creating the missing
        /// conversions, so the nested call cannot start another recovery.
        /// </summary>
        private bool _isRetryingDelete;

        public TabDettaglioMagazzinoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // The header and article services are created here from the same arguments rather than
            // passed in; only the recovery paths use them.
            _tabDettaglioMagazzinoPortingService = new TabDettaglioMagazzinoPortingService(optionManagerIdentifier);
            _tabTestateMagazzinoPortingRestService = new TabTestateMagazzinoPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _tabArticoliPortingRestService = new TabArticoliPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // MovimentoMagazzinoId is the header reference on the insert DTO; its two sentinel
            // values are screened before any request is sent.
            var entry = _tabDettaglioMagazzinoPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            // A header id of -1 discards the detail: the local row gets cloud id -1 in stealth
            // mode and false is returned without calling the API.
            if (entry?.MovimentoMagazzinoId == -1L)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " Record testata a -1.");

                _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1L,
                    IsStealthMode = true,
                });

                return false;
            }

            // A header id of 0 is handled the same way as -1; only the logged text differs.
            if (entry?.MovimentoMagazzinoId == 0L)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " Record testata a 0. Vuol dire che non esiste la testata. Scarto il record.");

                _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1L,
                    IsStealthMode = true,
                });

                return false;
            }

            // Two-minute timeout (120000 ms) with the Newtonsoft serializer; every request here
            // uses these settings except the ChiaveRaccordo search and its PUT, which allow 320000
            // ms.
            var request = new RestRequest("/api/MovimentiMagazzinoDettagli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(entry);
            var response = SendRequestForApiResponse<MovimentoMagazzinoDettaglioDto>(request, dueKeyWrapper);


            // A non-empty result_code means the API rejected the call; an empty one is treated as
            // success.
            if (!string.IsNullOrEmpty(response?.result_code))
            {
                // IndexUnique means the detail already exists in the cloud. Its id must come back
                // in response.data or an FwkException is thrown; the id is stored locally and the
                // record is updated with PUT, whose result is ignored because true is returned
                // either way.
                if (response.result_code == "IndexUnique")
                {
                    if (response == null || response.data == null || !response.data.Id.HasValue)
                    {
                        throw new Core.Exception.FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                    }
                    dueKeyWrapper.IdCloud = response.data.Id;
                    _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    ExecutePut(dueKeyWrapper);
                    return true;
                }
                // For any other code the POST is retried only if ManageErrors reports that it
                // repaired the cause, so the chain stops as soon as ManageErrors returns false or
                // a POST succeeds.
                return ManageErrors(response, dueKeyWrapper) && ExecutePost(dueKeyWrapper);
            }
            else if (response != null && response.data != null && response.data.Id.HasValue)
            {
                // The new cloud id is stored locally; if the response carries no id nothing is
                // stored, but true is still returned.
                dueKeyWrapper.IdCloud = response.data.Id;
                _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Null when no cloud id is stored for this local key.
            var idCloud = _tabDettaglioMagazzinoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // With IsAbilitaCheckChiaveRaccordoMovimentiMagazzino enabled, the cloud is
                // searched by ChiaveRaccordo (the pattern formatted with the first local key)
                // before giving up; when the setting is off, or the search finds nothing, the row
                // is POSTed instead.
                if (_optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaCheckChiaveRaccordoMovimentiMagazzino == true)
                {
                    idCloud = RecuperaIdCloudOnline<MovimentoMagazzinoDettaglioDto>(
                        dueKeyWrapper,
                        "MovimentiMagazzinoDettagli",
                        string.Format(_tabDettaglioMagazzinoPortingService?.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                    );
                    if (idCloud == null)
                    {
                        return ExecutePost(dueKeyWrapper);
                    }
                    // Persists the wrapper through AggiornaIdCloudDue before the update continues
                    // with the id found online.
                    _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
                else
                {
                    return ExecutePost(dueKeyWrapper);
                }
            }

            // The current cloud record is read first so FromDbToDtoUpdate can build the PUT body
            // from both it and the local row.
            var request_get = new RestRequest($"/api/MovimentiMagazzinoDettagli/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            var response_get = SendRequest<MovimentoMagazzinoDettaglioDto>(request_get, dueKeyWrapper);

            var model = _tabDettaglioMagazzinoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, response_get);
            var request_put = new RestRequest("/api/MovimentiMagazzinoDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The id is passed as a query-string parameter, not in the path.
            request_put.AddParameter("id", idCloud, ParameterType.QueryString);
            request_put.AddJsonBody(model);
            var response = SendRequestForApiResponse<MovimentoMagazzinoDettaglioDto>(request_put, dueKeyWrapper);

            if (!string.IsNullOrEmpty(response?.result_code))
            {
                // NotFound means the cloud has no record under the stored id, so the record is
                // searched for by ChiaveRaccordo instead.
                if (response.result_code == "NotFound")
                {
                    return ExecutePutByChiaveRaccordo(dueKeyWrapper);
                }
                // Other errors retry the whole PUT only when ManageErrors reports a repair; the
                // retry reads the local id and the cloud record again.
                return ManageErrors(response, dueKeyWrapper) && ExecutePut(dueKeyWrapper);
            }
            return true;
        }

        /// <summary>
        /// Updates the cloud record found by ChiaveRaccordo rather than by stored id, and falls
        /// back to POST when no record matches.
        /// </summary>
        private bool ExecutePutByChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];
            var request_get = new RestRequest($"/api/MovimentiMagazzinoDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Asks for page 1 with a page size of 1, so if several cloud records share the key
            // only the first one returned is updated.
            request_get.AddOrUpdateParameter("$filter", "ChiaveRaccordo EqualTo ('" + string.Format(_tabDettaglioMagazzinoPortingService.ChiaveRaccordo, id) + "')", ParameterType.QueryString);
            request_get.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request_get.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            var response_get = SendRequestForQueryResult<MovimentoMagazzinoDettaglioDto>(request_get, dueKeyWrapper);
            var item = response_get?.Items?.FirstOrDefault();
            if (item == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var model = _tabDettaglioMagazzinoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, item);
            // A null update DTO is logged as PortingRecordNotFound for the local key and the row
            // is discarded with false, leaving the stored id untouched.
            if (model == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabDettaglioMagazzino"));
                return false;
            }
            var request_put = new RestRequest($"/api/MovimentiMagazzinoDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request_put.AddParameter("id", item.Id, ParameterType.QueryString);
            request_put.AddJsonBody(model);
            var response = SendRequestForApiResponse<MovimentoMagazzinoDettaglioDto>(request_put, dueKeyWrapper);
            if (!string.IsNullOrEmpty(response?.result_code))
            {
                // Errors retry this search-and-update method itself, not ExecutePut, when
                // ManageErrors reports a repair.
                return ManageErrors(response, dueKeyWrapper) && ExecutePutByChiaveRaccordo(dueKeyWrapper);
            }
            else if (response != null && response.data != null && response.data.Id.HasValue)
            {
                // Storing the id found here lets later PUTs go straight to the record by id.
                dueKeyWrapper.IdCloud = response.data.Id.Value;
                _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            return true;
        }

        /// <summary>
        /// Deletes by ChiaveRaccordo instead of cloud id, so no stored id is needed. The only
        /// failure handled here is NotFoundUnitaMisuraConversione on a record that still exists in
        /// the cloud; every other outcome simply ends the method.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest($"/api/MovimentiMagazzinoDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioMagazzinoPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            var response = base.SendRequest(request, dueKeyWrapper);
            if (!string.IsNullOrEmpty(response?.result_code))
            {
                // On error the record is searched for again; if nothing matches, no further action
                // is taken.
                var request_get = new RestRequest($"/api/MovimentiMagazzinoDettagli", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request_get.AddOrUpdateParameter("$filter", "ChiaveRaccordo EqualTo ('" + string.Format(_tabDettaglioMagazzinoPortingService.ChiaveRaccordo, id) + "')", ParameterType.QueryString);
                var response_get = SendRequestForQueryResult<MovimentoMagazzinoDettaglioDto>(request_get, dueKeyWrapper);
                if (response_get.Items?.FirstOrDefault() != null)
                {
                    // Recovery happens at most once per call: inside the nested retry
                    // _isRetryingDelete is true and this branch is skipped.
                    if (response.result_code == "NotFoundUnitaMisuraConversione" && !_isRetryingDelete)
                    {
                        // Follows the detail's ProdottoId to its product, then the product's
                        // ArticoloId to the retail article; a null result from either lookup ends
                        // the recovery.
                        var requestProd = new RestRequest($"/api/Prodotti/{response_get.Items?.FirstOrDefault().ProdottoId}", Method.GET)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        var responseProdotto = SendRequest<Core.Dto.Anagrafiche.Prodotto.ProdottoDto>(requestProd, dueKeyWrapper);
                        if (responseProdotto == null)
                        {
                            return;
                        }

                        var requestArticolo = new RestRequest($"/api/Articoli/Retail/{responseProdotto.ArticoloId}", Method.GET)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        // The article response is read as a ProdottoDto; only its ChiaveRaccordo
                        // is used.
                        var responseArticolo = SendRequest<Core.Dto.Anagrafiche.Prodotto.ProdottoDto>(requestArticolo, dueKeyWrapper);
                        if (responseArticolo == null)
                        {
                            return;
                        }

                        // Takes the first run of digits in the article's ChiaveRaccordo, for
                        // example "A0123-B" gives "0123" and then 123, as the local article key;
                        // no digits means no recovery.
                        var prod = Regex.Match(responseArticolo.ChiaveRaccordo, @"\d+").Value;
                        if (string.IsNullOrEmpty(prod))
                        {
                            return;
                        }
                        var chiaveRaccordo = int.Parse(prod);

                        // Retrieve information
                        string[] parts = Regex.Matches(response.error_message, @"\[(.*?)\]")
                            .Cast<Match>()
                            .Select(match => match?.ToString().Replace("[", "").Replace("]", ""))
                            .ToArray();
                        // Bracketed values are read from error_message in order: for "... [5] ...
                        // [7] ... [42]" the parts are "5", "7" and "42", giving from-unit 5,
                        // to-unit 7 and article 42. The lazy pattern keeps each bracket pair as a
                        // separate match, and the message must hold at least three numeric values.
                        var unitaMisuraDaId = System.Convert.ToInt64(parts[0]);
                        var unitaMisuraAId = System.Convert.ToInt64(parts[1]);
                        var articoloId = System.Convert.ToInt64(parts[2]);


                        // Two conversions with coefficient 1, one in each direction, so the pair
                        // of units can be converted both ways.
                        var model = new List<Core.Dto.Anagrafiche.UnitaMisuraConversione.UnitaMisuraConversioneDtoSave>()
                        {
                          new Core.Dto.Anagrafiche.UnitaMisuraConversione.UnitaMisuraConversioneDtoSave()
                          {
                            CoefficienteMoltiplicativo = 1,
                            UnitaMisuraDaId = unitaMisuraDaId,
                            UnitaMisuraAId = unitaMisuraAId,
                            ArticoloId = articoloId,
                          },
                          new Core.Dto.Anagrafiche.UnitaMisuraConversione.UnitaMisuraConversioneDtoSave()
                          {
                            CoefficienteMoltiplicativo = 1,
                            UnitaMisuraDaId = unitaMisuraAId,
                             UnitaMisuraAId = unitaMisuraDaId,
                            ArticoloId = articoloId,
                          }
                        };
                        // Sent through the article service, keyed by the local article number
                        // taken from ChiaveRaccordo, with the cloud article id from the error
                        // message as IdCloud.
                        _tabArticoliPortingRestService.PortingUnitaMisuraConversione(new DueKeyWrapper()
                        {
                            IntKeys = new int[] { chiaveRaccordo },
                            IdCloud = articoloId
                        }, model);
                        // The delete is retried once after the conversion is created.
                        _isRetryingDelete = true;
                        // The finally block resets the flag even if the retried delete throws, so
                        // later deletes on this instance can attempt recovery again.
                        try
                        {
                            ExecuteDelete(dueKeyWrapper);
                        }
                        finally
                        {
                            _isRetryingDelete = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to repair the cause of a failed POST or PUT and returns true only when the caller
        /// should retry. Callers pass the response only when result_code is non-empty, so it is
        /// never null here. Codes other than the two handled below return false.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<MovimentoMagazzinoDettaglioDto> response, DueKeyWrapper dueKeyWrapper)
        {
            // A conflict naming dbo.MovimentoMagazzino re-sends the header. When the detail has no
            // local header id, the row gets cloud id -1 without stealth mode (unlike ExecutePost)
            // and is discarded.
            if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.MovimentoMagazzino\""))
            {
                var idTestata = _tabDettaglioMagazzinoPortingService.GetIdTestataMovimentoMagazzino(dueKeyWrapper);
                if (!idTestata.HasValue)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateMagazzino", "tabDettaglioMagazzino", dueKeyWrapper.IntKeys[0]));
                    _tabDettaglioMagazzinoPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1L,
                    });
                    return false;
                }

                // The result of the header PUT becomes the retry decision: if the header fails,
                // the detail is not retried.
                return _tabTestateMagazzinoPortingRestService.ExecutePut(new DueKeyWrapper() { IntKeys = new int[] { idTestata.Value } });
            }

            if (response.result_code == "NotFoundUnitaMisuraConversione")
            {
                // Without a local article id nothing can be repaired, so the detail is discarded.
                var idArticolo = _tabDettaglioMagazzinoPortingService.GetIdArticoloFromChiaveTabellaDue(dueKeyWrapper);
                if (!idArticolo.HasValue)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " L'IdArticolo della tabella DUE [tabDettaglioMagazzino] è null.");
                    return false;
                }

                // Livello is kept on the wrapper the caller retries with, so it counts passes
                // across retries. Starting from 0, the first failure raises it to 1 and re-sends
                // the article, the second raises it to 2 and re-sends it again, and the third
                // creates the conversions named in the error message.
                if (dueKeyWrapper?.Livello > 1)
                {
                    //Retrieve information
                    string[] parts = Regex.Matches(response.error_message, @"\[(.*?)\]")
                       .Cast<Match>()
                       .Select(match => match?.ToString().Replace("[", "").Replace("]", ""))
                       .ToArray();

                    // Same parsing as in ExecuteDelete: from-unit, to-unit and cloud article id,
                    // in bracket order.
                    var unitaMisuraDaId = System.Convert.ToInt64(parts[0]);
                    var unitaMisuraAId = System.Convert.ToInt64(parts[1]);
                    var articoloId = System.Convert.ToInt64(parts[2]);

                    var model = new List<Core.Dto.Anagrafiche.UnitaMisuraConversione.UnitaMisuraConversioneDtoSave>()
                    {
                      new Core.Dto.Anagrafiche.UnitaMisuraConversione.UnitaMisuraConversioneDtoSave()
                      {
                        CoefficienteMoltiplicativo = 1,
                        UnitaMisuraDaId = unitaMisuraDaId,
                        UnitaMisuraAId = unitaMisuraAId,
                        ArticoloId = articoloId,
                      },
                      new Core.Dto.Anagrafiche.UnitaMisuraConversione.UnitaMisuraConversioneDtoSave()
                      {
                        CoefficienteMoltiplicativo = 1,
                        UnitaMisuraDaId = unitaMisuraAId,
                        UnitaMisuraAId = unitaMisuraDaId,
                        ArticoloId = articoloId,
                      }
                    };
                    // Keyed here by the article id read from the local detail row, and true is
                    // returned without checking the outcome, so the caller always retries after
                    // this step.
                    _tabArticoliPortingRestService?.PortingUnitaMisuraConversione(new DueKeyWrapper()
                    {
                        IntKeys = new int[] { idArticolo.Value },
                        IdCloud = articoloId
                    }, model);

                    return true;
                }
                else
                {
                    dueKeyWrapper.Livello += 1;
                    // The article is sent with a fresh wrapper; the raised Livello stays on the
                    // detail's wrapper, and the article PUT result decides whether the detail is
                    // retried.
                    return _tabArticoliPortingRestService.ExecutePut(new DueKeyWrapper() { IntKeys = new int[] { idArticolo.Value } });
                }
            }

            return false;
        }

        /// <summary>
        /// Chooses which local keys to sync and runs each one through ExecuteAction. ChangeTracking
        /// returns the list of changes; AllTables and any other type return null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // ChangeTrackingTotaleModificheEntita is set to the number of changes
                        // before any is processed; each change's IdDettaglio becomes the only
                        // local key.
                        var query = ChangeTrackingPortingService.GetChangededTable<TabDettaglioMagazzinoChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        ChangeTrackingTotaleModificheEntita = query.Count;
                        foreach (var ct in query)
                        {
                            ExecuteAction(tabellaDue, ct, new DueKeyWrapper
                            {
                                IntKeys = new int[] { ct.IdDettaglio },
                                CloudPortingType = CloudPortingType.ChangeTracking
                            });
                        }
                        return query;
                    }
                case CloudPortingType.AllTables:
                    {
                        // Uses a new porting service and the Query of the AllTables entry whose
                        // TabellaDUE equals tabellaDue; if no entry matches, GetAllId receives
                        // null.
                        var tab = new TabDettaglioMagazzinoPortingService(_optionManagerIdentifier);
                        var query = tab.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query);
                        foreach (var dueKeyWrapper in query)
                        {
                            // Every row is presented to ExecuteAction as an update, with
                            // SYS_CHANGE_OPERATION set to "U".
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                        }
                        break;
                    }
            }
            return null;
        }
    }
}
