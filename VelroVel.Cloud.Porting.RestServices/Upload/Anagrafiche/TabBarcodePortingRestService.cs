/*
 * Ports barcode rows from the local DUE database to the cloud REST API, creating, updating or
 * deleting cloud barcodes and their links to products. ExecutePorting collects the rows to
 * process, either from change tracking or from a configured query, and passes each to the
 * inherited ExecuteAction together with a DueKeyWrapper whose StringKey is the barcode.
 * ExecutePost finds the linked product by its ChiaveRaccordo, posts the barcode, writes the
 * returned IdCloud back to the DUE database and then posts the product-barcode link. ExecutePut
 * resolves the cloud id locally or online and falls back to ExecutePost, while ExecuteDelete
 * removes the links before the barcode.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Barcode;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoBarcode;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode;
using RestSharp;
using System.Collections.Generic;
using System.Linq;



namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabBarcodePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads local barcode data for this class: key decomposition, DTO building and writing
        /// cloud ids back to the DUE database.
        /// </summary>
        readonly TabBarcodePortingService _barcodePortingService;
        /// <summary>
        /// Used here only for its ChiaveRaccordo format string, which builds the product key the
        /// barcode must attach to.
        /// </summary>
        readonly TabArticoliVariantiPortingService _tabArticoliVariantiPortingService;
        public TabBarcodePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _barcodePortingService = new TabBarcodePortingService(optionManagerIdentifier);
            _tabArticoliVariantiPortingService = new TabArticoliVariantiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Has no body, so a get request for barcodes does no work.
        /// </summary>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
        }


        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A blank barcode cannot be looked up or sent, so the change is logged as discarded
            // and reported as not done without contacting the server.
            if (string.IsNullOrEmpty(dueKeyWrapper.StringKey))
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " Il campo barcode è vuoto.");
                return false;
            }

            // The result's IntKeys hold the article id at index 0 and the three variant ids at
            // indexes 1 to 3, as the error messages below label them.
            DueKeyWrapper dueKeyWrapperResult = _barcodePortingService.GetChiaviBarcodeFromChiaveTabellaDue(dueKeyWrapper.StringKey);

            // Every request in this class uses JSON with a 120000 ms (two minute) timeout.
            RestRequest restRequest = new RestRequest("/api/Prodotti")
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // When the first key is one of the four negative values checked here, the stored
            // variants are ignored and the default variant id is used for all three slots; e.g.
            // IntKeys [-200, 5, 6, 7] are formatted as -200 with the default three times.
            if (dueKeyWrapperResult.IntKeys[0] == -100 || dueKeyWrapperResult.IntKeys[0] == -200 || dueKeyWrapperResult.IntKeys[0] == -300 || dueKeyWrapperResult.IntKeys[0] == -400)
                restRequest.AddOrUpdateParameter("$filter", "ChiaveRaccordo equalto ('"+ string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapperResult.IntKeys[0], GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue())+"')", ParameterType.QueryString);
            else
                restRequest.AddOrUpdateParameter("$filter", "ChiaveRaccordo equalto ('" + string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapperResult.IntKeys[0], dueKeyWrapperResult.IntKeys[1], dueKeyWrapperResult.IntKeys[2], dueKeyWrapperResult.IntKeys[3]) + "')", ParameterType.QueryString);

            // A product counts as found only when the first returned item has an Id; an empty
            // result or an item without Id leaves prodottoDto null.
            QueryResultDto<ProdottoDto> prodottoDtoQueryResultDto = SendRequestForQueryResult<ProdottoDto>(restRequest, dueKeyWrapper);
            ProdottoDto prodottoDto  = null;
            if (prodottoDtoQueryResultDto != null)
                if (prodottoDtoQueryResultDto.Items?.FirstOrDefault()?.Id != null)
                    prodottoDto = (prodottoDtoQueryResultDto?.Items?.FirstOrDefault());

            if (prodottoDto == null)
            {
                // The else-if chain validates only the first variant slot holding 0 or -1; e.g.
                // with default -1, keys [x, 0, …] throw the idVariante1 error, while [x, 5, -1, …]
                // pass.
                if (dueKeyWrapperResult.IntKeys[1] == 0 || dueKeyWrapperResult.IntKeys[1] == -1)
                {
                    if (GetDefaultIdVarianteDue() != dueKeyWrapperResult.IntKeys[1])
                        throw new FwkException("ErroreGenerico", string.Format("ATTENZIONE: l'idVariante1 del barcode dovrebbe essere a {0}. Sistemare.", GetDefaultIdVarianteDue()));
                }
                else if (dueKeyWrapperResult.IntKeys[2] == 0 || dueKeyWrapperResult.IntKeys[2] == -1)
                {
                    if (GetDefaultIdVarianteDue() != dueKeyWrapperResult.IntKeys[2])
                        throw new FwkException("ErroreGenerico", string.Format("ATTENZIONE: l'idVariante2 del barcode dovrebbe essere a {0}. Sistemare.", GetDefaultIdVarianteDue()));
                }
                else if (dueKeyWrapperResult.IntKeys[3] == 0 || dueKeyWrapperResult.IntKeys[3] == -1)
                {
                    if (GetDefaultIdVarianteDue() != dueKeyWrapperResult.IntKeys[3])
                        throw new FwkException("ErroreGenerico", string.Format("ATTENZIONE: l'idVariante3 del barcode dovrebbe essere a {0}. Sistemare.", GetDefaultIdVarianteDue()));
                }

                // With all three variants at the default, the article row is updated so it is
                // picked up again, yet the method still throws, since the barcode cannot be saved
                // without its product.
                if (dueKeyWrapperResult.IntKeys[1] == GetDefaultIdVarianteDue() && dueKeyWrapperResult.IntKeys[2] == GetDefaultIdVarianteDue() && dueKeyWrapperResult.IntKeys[3] == GetDefaultIdVarianteDue())
                {
                    _barcodePortingService.AggiornaTabArticoli(dueKeyWrapperResult.StringKey);
                    throw new FwkException("PortingEntityImportError", string.Format(FwkUserMessage.PortingEntityImportError, "Non posso inserire il barcode. Non esiste il prodotto con chiave di raccordo: " + string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapperResult.IntKeys[0], dueKeyWrapperResult.IntKeys[1], dueKeyWrapperResult.IntKeys[2], dueKeyWrapperResult.IntKeys[3]) + ". Aggiorno l'articolo nel DUE con la speranza che venga inserito il prodotto online.  UPDATE  tabArticoli SET IdCloud = IdCloud WHERE idArticolo = @idArticolo"));

                }

                // Any other missing product also ends in an exception, so no barcode is posted
                // without a product to link.
                throw new FwkException("PortingEntityImportError", string.Format(FwkUserMessage.PortingEntityImportError, "Non posso inserire il barcode. Non esiste il prodotto con chiave di raccordo: " + string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapperResult.IntKeys[0], dueKeyWrapperResult.IntKeys[1], dueKeyWrapperResult.IntKeys[2], dueKeyWrapperResult.IntKeys[3]) + ". "));

            }

            // The insert body is built from the decomposed keys, not from the raw wrapper.
            BarcodeDtoSave barcodeDtoSave = _barcodePortingService?.FromDbToDtoInsert(dueKeyWrapperResult);
            restRequest = new RestRequest("/api/Barcode", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(barcodeDtoSave);
            // A null response or one without Id skips both the id write-back and the link
            // creation, yet the method still returns true.
            BarcodeDto barcodeDtoinsert = SendRequest<BarcodeDto>(restRequest, dueKeyWrapper);
            if (barcodeDtoinsert != null)
            {
                if (barcodeDtoinsert.Id != null)
                {

                    /*  GESTIONE INSERIMENTO IDCLOUD */
                    dueKeyWrapperResult.IdCloud = barcodeDtoinsert.Id.Value;
                    // Storing the new cloud id locally lets a later ExecutePut find it through
                    // GetIdCloudFromChiaveTabellaDue instead of searching online.
                    _barcodePortingService?.AggiornaIdCloudDue(dueKeyWrapperResult);



                    /*  GESTIONE INSERIMENTO PRODOTTO BARCODE */
                    restRequest = new RestRequest("/api/ProdottiBarcode", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };

                    // prodottoDto is non-null here because every path with a missing product has
                    // thrown above.
                    ProdottoBarcodeDtoSave prodottoBarcodeDtoSave = new ProdottoBarcodeDtoSave
                    {
                        BarcodeId = barcodeDtoinsert.Id.Value,
                        ProdottoId = prodottoDto.Id.Value
                    };

                    restRequest.AddJsonBody(prodottoBarcodeDtoSave);
                    // The link response is discarded; creating the link is its only purpose.
                    ProdottoBarcodeDto _ = SendRequest<ProdottoBarcodeDto>(restRequest, dueKeyWrapper);
                }
            }
            return true;

        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            if (string.IsNullOrEmpty(dueKeyWrapper.StringKey))
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " Il campo barcode è vuoto.");
                return false;
            }
            // The cloud id is looked up locally first; a miss falls back to searching the cloud
            // barcodes whose Codice equals the barcode text.
            long? IdCloud = _barcodePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (IdCloud == null)
            {
                IdCloud = RecuperaIdCloudOnline<BarcodeDto>(dueKeyWrapper, "Barcode", string.Empty, "Codice EqualTo ('" + dueKeyWrapper.StringKey + "')");

                if (IdCloud == null)
                {
                    // With no cloud record found either way, the update becomes an insert, and its
                    // result is returned directly.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _barcodePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }


            }

            // The current cloud barcode is fetched so FromDbToDtoUpdate can combine it with the
            // local values into the update body.
            RestRequest restRequest = new RestRequest(string.Format("/api/Barcode/{0}", IdCloud))
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            BarcodeDto barcodeDtoGet = SendRequest<BarcodeDto>(restRequest, dueKeyWrapper);
            BarcodeDtoSave? barcodeDtoSave = _barcodePortingService?.FromDbToDtoUpdate(dueKeyWrapper, barcodeDtoGet);

            restRequest = new RestRequest("/api/Barcode", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The id travels in the query string alongside the JSON body.
            restRequest.AddParameter("id", IdCloud, ParameterType.QueryString);
            restRequest.AddJsonBody(barcodeDtoSave);
            BarcodeDto prodottoBarcodeDtoinsert = SendRequest<BarcodeDto>(restRequest, dueKeyWrapper);

            // Returns true once the PUT has been sent, whatever its response.
            return true;

        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            RestRequest restRequest = new RestRequest("/api/Barcode")
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The barcode is located by its own ChiaveRaccordo built from the barcode text; if
            // nothing is found, or the first item has no Id, no request deletes anything.
            restRequest.AddOrUpdateParameter("$filter", "ChiaveRaccordo equalto ('" + string.Format(_barcodePortingService.ChiaveRaccordo, dueKeyWrapper.StringKey) + "')", ParameterType.QueryString);

            QueryResultDto<BarcodeDto> barcodeDtoQueryResultDto = SendRequestForQueryResult<BarcodeDto>(restRequest, dueKeyWrapper);
            if (barcodeDtoQueryResultDto != null)
                if (barcodeDtoQueryResultDto.Items?.FirstOrDefault()?.Id != null)
                {

                    // Links are queried by BarcodeId and each one is deleted before the barcode
                    // itself, so no link is left pointing at a deleted barcode.
                    restRequest = new RestRequest("/api/ProdottiBarcode")
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };
                    restRequest.AddOrUpdateParameter("$filter", "BarcodeId equalto ('" + string.Format("{0}", barcodeDtoQueryResultDto?.Items?.FirstOrDefault()?.Id) + "')", ParameterType.QueryString);

                    QueryResultDto<ProdottoBarcodeDto> prodottoBarcodeDtoQueryResultDto = SendRequestForQueryResult<ProdottoBarcodeDto>(restRequest, dueKeyWrapper);

                    if (prodottoBarcodeDtoQueryResultDto != null)
                        if (prodottoBarcodeDtoQueryResultDto.Items.Any())
                        {
                            foreach (ProdottoBarcodeDto item in prodottoBarcodeDtoQueryResultDto.Items)
                            {
                                restRequest = new RestRequest(string.Format("/api/ProdottiBarcode/{0}", item.Id), Method.DELETE)
                                {
                                    RequestFormat = DataFormat.Json,
                                    Timeout = 120000,
                                    JsonSerializer = NewtonsoftJsonSerializer.Default
                                };

                                SendRequest(restRequest, dueKeyWrapper);
                            }
                        }
                    // Only the first matching barcode is deleted, even if the filter returned
                    // several.
                    restRequest = new RestRequest(string.Format("/api/Barcode/{0}", barcodeDtoQueryResultDto?.Items?.FirstOrDefault()?.Id), Method.DELETE)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };
                    SendRequest(restRequest, dueKeyWrapper);
                }
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // Types other than the two handled cases fall through and return null.
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change-tracking row is processed with its BarCode as the key; the row
                    // count is published through ChangeTrackingTotaleModificheEntita, and the list
                    // is returned to the caller.
                    List<TabBarcodeChangeTracking> listChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabBarcodeChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = listChangeTracking.Count;
                    foreach (var item in listChangeTracking)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { StringKey = item.BarCode });
                    }
                    return listChangeTracking;
                case CloudPortingType.AllTables:
                    TabBarcodePortingService tabBarcodePortingService = new TabBarcodePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches; when no entry matches, a null query is passed to GetAllId.
                    string? query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    var tabellaDueList = tabBarcodePortingService.GetAllId(query);
                    foreach (var item in tabellaDueList)
                    {
                        // Every row from the full scan is handled as an update ("U") operation,
                        // with the id wrapper returned by GetAllId as its key; this case returns
                        // null.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }
            return null;
        }

        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            // Single quotes are doubled so the key can sit inside the quoted filter below; e.g.
            // O'K becomes O''K.
            var StringKey = dueKeyWrapper.StringKey?.Replace("'", "''");
            List<TabBarcodeChangeTracking> listChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabBarcodeChangeTracking>("tabBarcode", "BarCode = '" + StringKey + "'");

            if (listChangeTracking != null)
                if (listChangeTracking.Any())
                {
                    // Only the first change-tracking row for the barcode is processed, carrying
                    // the caller's CloudPortingType into the new wrapper.
                    var changeTracking = listChangeTracking.FirstOrDefault();
                    ExecuteAction("tabBarcode", changeTracking, new DueKeyWrapper { StringKey = changeTracking.BarCode, CloudPortingType = dueKeyWrapper.CloudPortingType });
                }

            // Returns true even when no change-tracking row was found and nothing was sent.
            return true;
        }
    }
}
