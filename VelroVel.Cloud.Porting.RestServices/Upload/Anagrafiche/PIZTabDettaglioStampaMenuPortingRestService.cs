/*
 * Pushes rows of a local menu-print detail table to the /api/MenusRistorazioneDettagli REST
 * resource. ExecutePorting selects the rows to send, either from change tracking or from every id
 * returned by a configured query, and passes each one to the inherited ExecuteAction with a key
 * wrapper. ExecutePost and ExecutePut build a save DTO through the local porting service and
 * attach a product resolved from the dish format with RecuperoProdottoDaFormato before sending.
 * After a post, the cloud id that comes back is written to the local side. A put first looks up
 * the cloud id locally, then online, and falls back to a post when neither lookup finds one.
 */
using System;
using System.Linq;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using VelroVel.Cloud.Porting.Init;
using ParameterType = RestSharp.ParameterType;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabDettaglioStampaMenuPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by post, put and delete. The AllTables branch
        /// of ExecutePorting builds its own separate instance instead of using this one.
        /// </summary>
        private readonly PIZTabDettaglioStampaMenuPortingService _pizTabDettaglioStampaMenuPortingService;

        public PIZTabDettaglioStampaMenuPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabDettaglioStampaMenuPortingService = new PIZTabDettaglioStampaMenuPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns the change-tracking list for ChangeTracking. Returns null for AllTables and for
        /// any other porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTracking = ChangeTrackingPortingService.GetChangededTable<PIZTabDettaglioStampaMenuChangeTracking>(tabellaDue, cloudPortingType);
                    // The total is set from the full list before any record is processed, so it
                    // counts records that later fail or are discarded.
                    ChangeTrackingTotaleModificheEntita = changeTracking.Count;

                    foreach (var record in changeTracking)
                    {
                        // The only key carried is idDettaglio, which becomes IntKeys[0].
                        // ExecutePut and ExecuteDelete rely on that index when they build the link
                        // key.
                        ExecuteAction(tabellaDue, record, new DueKeyWrapper { IntKeys = new[] { record.idDettaglio } });
                    }

                    return changeTracking;
                case CloudPortingType.AllTables:
                    var pizTabDettaglioStampaMenuPortingService = new PIZTabDettaglioStampaMenuPortingService(_optionManagerIdentifier);

                    // Takes the Query of the first AllTables config entry whose TabellaDUE
                    // matches. If the config chain is missing or no entry matches, the query is
                    // null and is passed to GetAllId as it is.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (DueKeyWrapper id in pizTabDettaglioStampaMenuPortingService.GetAllId(query))
                    {
                        // Every id is treated as an update ("U"). ExecutePut turns it into a post
                        // when no cloud id can be found, so rows not yet on the cloud are still
                        // created.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null result means the local row is discarded. The method logs this and returns
            // false without calling the API.
            var menuRistorazioneDettaglioDtoSave = _pizTabDettaglioStampaMenuPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
            if (menuRistorazioneDettaglioDtoSave == null)
            {
                WriteDoubleLogInfo("Record scartato per validi motivi.");
                return false;
            }

            // This must run before the body is attached because it may set ProdottoId on the inner
            // DTO that gets serialized.
            RecuperoProdottoDaFormato(menuRistorazioneDettaglioDtoSave);
            var request = new RestRequest("/api/MenusRistorazioneDettagli", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(menuRistorazioneDettaglioDtoSave.MenuRistorazioneDettaglioDtoSave);
            var menusRistorazioneDettaglioDto = SendRequest<Core.Dto.Anagrafiche.MenuRistorazioneDettaglio.MenuRistorazioneDettaglioDto>(request, dueKeyWrapper);
            if (menusRistorazioneDettaglioDto != null)
            {
                // The cloud id is stored back only when the response carries an Id. The method
                // returns true either way, even when SendRequest returns null.
                if (menusRistorazioneDettaglioDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = menusRistorazioneDettaglioDto.Id.Value;
                    _pizTabDettaglioStampaMenuPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Lookup order: the cloud id stored locally, then an online search by the link key
            // built from ChiaveRaccordo and IntKeys[0], then a fresh post.
            long? idCloud = _pizTabDettaglioStampaMenuPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                idCloud = RecuperaIdCloudOnline<Core.Dto.Anagrafiche.MenuRistorazioneDettaglio.MenuRistorazioneDettaglioDto>(dueKeyWrapper, "MenusRistorazioneDettagli", string.Format(_pizTabDettaglioStampaMenuPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // Reached only when the online search succeeded. AggiornaIdCloudDue is called with
                // the same wrapper that was passed to RecuperaIdCloudOnline.
                _pizTabDettaglioStampaMenuPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Fetches the current cloud record so FromDbToDtoUpdateAlternative can build the
            // update on top of it. If the GET yields null, a porting wrapper with a null DTO is
            // passed.
            var request = new RestRequest($"/api/MenusRistorazioneDettagli/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            var tMenuRistorazioneDettaglioDto = SendRequest<Core.Dto.Anagrafiche.MenuRistorazioneDettaglio.MenuRistorazioneDettaglioDto>(request, dueKeyWrapper);
            var menuRistorazioneDettaglioDtoSave = _pizTabDettaglioStampaMenuPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper, new MenuRistorazioneDettaglioPorting { MenuRistorazioneDettaglioDto = tMenuRistorazioneDettaglioDto });

            if (menuRistorazioneDettaglioDtoSave == null)
            {
                WriteDoubleLogInfo("Record scartato per validi motivi.");
                return false;
            }

            RecuperoProdottoDaFormato(menuRistorazioneDettaglioDtoSave);

            request = new RestRequest("/api/MenusRistorazioneDettagli", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            // The cloud id goes in the query string, not the path, while the body carries the
            // updated DTO.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(menuRistorazioneDettaglioDtoSave.MenuRistorazioneDettaglioDtoSave);
            SendRequest<Core.Dto.Anagrafiche.MenuRistorazioneDettaglio.MenuRistorazioneDettaglioDto>(request, dueKeyWrapper);

            return true;
        }

        /// <summary>
        /// Maps FormatoPietanzaDue to a product variant code: 3→FORMATO02, 4→FORMATO03,
        /// 5→FORMATO04, 6→FORMATO05. For example, 5 selects the cached variant with Codice
        /// "FORMATO04". A null value or -1 leaves the DTO untouched. Any other value throws
        /// ArgumentOutOfRangeException, which propagates out of ExecutePost and ExecutePut.
        /// </summary>
        private void RecuperoProdottoDaFormato(MenuRistorazioneDettaglioPortingSave menuRistorazioneDettaglioDtoSave)
        {
            if (menuRistorazioneDettaglioDtoSave.FormatoPietanzaDue.HasValue)
            {
                if (menuRistorazioneDettaglioDtoSave.FormatoPietanzaDue != -1)
                {

                    long? varianteProdottoId = null;
                    switch (menuRistorazioneDettaglioDtoSave.FormatoPietanzaDue)
                    {
                        case 3:
                            var formato02 = _optionManagerIdentifier.VariantiProdottoDtoRistorazione?.FirstOrDefault(x => x.Codice == "FORMATO02");
                            if (formato02?.Id != null)
                            {
                                varianteProdottoId = formato02.Id.Value;
                            }

                            break;
                        case 4:
                            var formato03 = _optionManagerIdentifier.VariantiProdottoDtoRistorazione?.FirstOrDefault(x => x.Codice == "FORMATO03");
                            if (formato03?.Id != null)
                            {
                                varianteProdottoId = formato03.Id.Value;
                            }

                            break;
                        case 5:
                            var formato04 = _optionManagerIdentifier.VariantiProdottoDtoRistorazione?.FirstOrDefault(x => x.Codice == "FORMATO04");
                            if (formato04?.Id != null)
                            {
                                varianteProdottoId = formato04.Id.Value;
                            }

                            break;
                        case 6:
                            var formato05 = _optionManagerIdentifier.VariantiProdottoDtoRistorazione?.FirstOrDefault(x => x.Codice == "FORMATO05");
                            if (formato05?.Id != null)
                            {
                                varianteProdottoId = formato05.Id.Value;
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(menuRistorazioneDettaglioDtoSave.FormatoPietanzaDue), menuRistorazioneDettaglioDtoSave.FormatoPietanzaDue, null);
                    }

                    // If the variant code is absent from the cached list or has no Id, no REST
                    // call is made and ProdottoId keeps whatever value it already had.
                    if (varianteProdottoId.HasValue)
                    {
                        var request = new RestRequest("/api/CombinazioniDettagli", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                        // Asks for a single combination detail that is flagged for recipe quantity
                        // definition and uses this variant. Only the first item of page 1 is used.
                        request.AddOrUpdateParameter("$filter", "Combinazione.IsRistorazioneDefinizioneQuantitaRicetta EqualTo ('true') And " + $"VarianteProdottoId EqualTo ('{varianteProdottoId}')", ParameterType.QueryString);
                        request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                        request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                        var resultCombinazione = SendRequestForQueryResult<Core.Dto.Anagrafiche.CombinazioneDettaglio.CombinazioneDettaglioDto>(request)?.Items?.FirstOrDefault();
                        if (resultCombinazione != null)
                        {
                            if (menuRistorazioneDettaglioDtoSave != null)
                            {
                                // Without a cloud article id, no product can be matched or
                                // created, so ProdottoId is left as it is.
                                if (menuRistorazioneDettaglioDtoSave.IdCloudArticolo != null)
                                {
                                    var request2 = new RestRequest("/api/Prodotti", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                                    // Searches for an existing product tied to both the found
                                    // combination and the article, to avoid creating a duplicate.
                                    request2.AddOrUpdateParameter("$filter", $"CombinazioneId EqualTo ('{resultCombinazione.CombinazioneId}') And " + $"ArticoloId EqualTo ('{menuRistorazioneDettaglioDtoSave.IdCloudArticolo}')", ParameterType.QueryString);
                                    request2.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                                    request2.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                                    var resultProdotto = SendRequestForQueryResult<Core.Dto.Anagrafiche.Prodotto.ProdottoDto>(request2)?.Items?.FirstOrDefault();
                                    // When no existing product with an Id is found, one is created
                                    // from the article and combination. The request is sent with a
                                    // null key wrapper.
                                    if (resultProdotto?.Id == null)
                                    {
                                        var request3 = new RestRequest("/api/Prodotti", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                                        var prodottoDtoSave = new Core.Dto.Anagrafiche.Prodotto.ProdottoDtoSave { ArticoloId = menuRistorazioneDettaglioDtoSave.IdCloudArticolo.Value, CombinazioneId = resultCombinazione?.CombinazioneId };
                                        request3.AddJsonBody(prodottoDtoSave);
                                        var productPost = SendRequest<Core.Dto.Anagrafiche.Prodotto.ProdottoDto>(request3, null);
                                        // If the create returns no Id, ProdottoId stays unchanged
                                        // and the menu detail is still sent.
                                        if (productPost?.Id != null)
                                        {
                                            menuRistorazioneDettaglioDtoSave.MenuRistorazioneDettaglioDtoSave.ProdottoId = productPost.Id.Value;
                                        }
                                    }
                                    else
                                    {
                                        menuRistorazioneDettaglioDtoSave.MenuRistorazioneDettaglioDtoSave.ProdottoId = resultProdotto.Id.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by link key built from ChiaveRaccordo and IntKeys[0], not by cloud id, so no
        /// cloud id lookup is needed first.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/MenusRistorazioneDettagli", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabDettaglioStampaMenuPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            // The non-generic overload is used because the response body is not read.
            SendRequest(request, dueKeyWrapper);
        }
    }
}
