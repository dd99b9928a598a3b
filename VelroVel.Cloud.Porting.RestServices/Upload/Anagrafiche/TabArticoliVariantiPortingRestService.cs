/*
 * Uploads rows of a local table, keyed by an article and up to three variant ids, to a REST
 * service. For each row it creates the cloud records in order: first a combination, then one
 * combination detail per variant number, then the product linked to that combination.
 * ExecutePorting gathers the keys from change tracking or from a configured query over the whole
 * table, and hands each one to ExecuteAction, which drives ExecutePost, ExecutePut or
 * ExecuteDelete. Each cloud id obtained is written back through the porting service. Each step
 * first checks for a stored id, so a repeated run skips what already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using RestSharp.Serializers;
using RestSharp;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp.Authenticators;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
	/// <summary>
	/// All work goes through the single TabArticoliVariantiPortingService made in the constructor.
	/// Every request uses a 120000 ms (120 s) timeout and the same Newtonsoft serializer.
	/// </summary>
	public class TabArticoliVariantiPortingRestService : PortingUploadRestService
    {
        private readonly TabArticoliVariantiPortingService _tabArticoliVariantiPortingService;
        public TabArticoliVariantiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) 
			: base (inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabArticoliVariantiPortingService = new TabArticoliVariantiPortingService(optionManagerIdentifier);
        }



        /// <summary>
        /// Builds the save payload from the local row. If the row is flagged for cancellation, the
        /// local record is deleted and false is returned without any request. Otherwise each cloud
        /// object is created only when no id is stored for it, so a run that stopped after creating
        /// the combination resumes at the details or the product on the next call.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            ProdottoPortingSave prodottoPortingSave = _tabArticoliVariantiPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            if(prodottoPortingSave != null && prodottoPortingSave.IsCancellaRecord)
            {
                _tabArticoliVariantiPortingService.DeleteRecordFromChiaveTabellaDue(dueKeyWrapper);
                return false;
            }

            // A combination is created only when the payload carries combination data; otherwise
            // the else branch posts a product without one.
            if (prodottoPortingSave != null && prodottoPortingSave.IsCombinazioneDtoSaveValorizzato)
            {
                long? combinazioneId = _tabArticoliVariantiPortingService?.GetIdCloudCombinazioneFromChiaveTabellaDue(dueKeyWrapper);
                // After this block combinazioneId always has a value: it is either the stored id
                // or the new one, because a response without an id throws.
                if (combinazioneId == null)
                {
                    var requestInsertCombinazione = new RestRequest("/api/Combinazioni", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                    };
                    requestInsertCombinazione.AddJsonBody(prodottoPortingSave.CombinazioneDtoSave);
                    combinazioneId = base.SendRequest<CombinazioneDto>(requestInsertCombinazione, dueKeyWrapper)?.Id;
                    // If the response has no id, this throws, so nothing is stored and the detail
                    // and product steps are not run.
                    dueKeyWrapper.IdCloud = combinazioneId ?? throw (new Exception());
                    // The name argument marks this as the combination's id. IdCloud on the same
                    // wrapper is overwritten by each later step, and each AggiornaIdCloudDue call
                    // reads the value set just before it.
                    _tabArticoliVariantiPortingService.AggiornaIdCloudDue(dueKeyWrapper, "IdCloudCombinazione");
                }

                // Each wrapper is routed by NumeroVariante 1, 2 or 3 to its own stored-id slot,
                // and any other number is skipped. For example, an article with variants 1 and 3
                // posts two details and leaves the variant 2 slot untouched.
                foreach (CombinazioneDettaglioDtoSaveWrapper combinazioneDettaglioDtoSaveWrapper in prodottoPortingSave.CombinazioniDettaglioDtoSaveWrapper)
                {
                    if(combinazioneDettaglioDtoSaveWrapper.NumeroVariante == 1)
                    {
                        long? combinazioneDettaglioVariante1Id = _tabArticoliVariantiPortingService?.GetIdCloudCombinazioneDettaglioVariante1FromChiaveTabellaDue(dueKeyWrapper);
                        if (combinazioneDettaglioVariante1Id == null)
                        {
                            // Links the detail to the combination. combinazioneId has a value
                            // here, as shown above.
                            combinazioneDettaglioDtoSaveWrapper.CombinazioneDettaglioDtoSave.CombinazioneId = combinazioneId.Value;
                            var requestInsertCombinazioneDettaglio = new RestRequest("/api/CombinazioniDettagli", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            requestInsertCombinazioneDettaglio.AddJsonBody(combinazioneDettaglioDtoSaveWrapper.CombinazioneDettaglioDtoSave);
                            // The detail response is read as CombinazioneDto, and only its Id is
                            // used.
                            combinazioneDettaglioVariante1Id = base.SendRequest<CombinazioneDto>(requestInsertCombinazioneDettaglio, dueKeyWrapper)?.Id;
                            dueKeyWrapper.IdCloud = combinazioneDettaglioVariante1Id ?? throw (new Exception());
                            _tabArticoliVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper, "IdCloudCombinazioneDettaglioVariante1");
                        }
                    }
                    else if (combinazioneDettaglioDtoSaveWrapper.NumeroVariante == 2)
                    {
                        // Same steps as variant 1, using the variant 2 lookup and the
                        // IdCloudCombinazioneDettaglioVariante2 name.
                        long? combinazioneDettaglioVariante2Id = _tabArticoliVariantiPortingService?.GetIdCloudCombinazioneDettaglioVariante2FromChiaveTabellaDue(dueKeyWrapper);
                        if (combinazioneDettaglioVariante2Id == null)
                        {
                            combinazioneDettaglioDtoSaveWrapper.CombinazioneDettaglioDtoSave.CombinazioneId = combinazioneId.Value;
                            var requestInsertCombinazioneDettaglio = new RestRequest("/api/CombinazioniDettagli", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            requestInsertCombinazioneDettaglio.AddJsonBody(combinazioneDettaglioDtoSaveWrapper.CombinazioneDettaglioDtoSave);
                            combinazioneDettaglioVariante2Id = base.SendRequest<CombinazioneDto>(requestInsertCombinazioneDettaglio, dueKeyWrapper)?.Id;
                            dueKeyWrapper.IdCloud = combinazioneDettaglioVariante2Id ?? throw (new Exception());
                            _tabArticoliVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper, "IdCloudCombinazioneDettaglioVariante2");
                        }
                    }
                    else if(combinazioneDettaglioDtoSaveWrapper.NumeroVariante == 3)
                    {
                        // Same steps as variant 1, using the variant 3 lookup and the
                        // IdCloudCombinazioneDettaglioVariante3 name.
                        long? combinazioneDettaglioVariante3Id = _tabArticoliVariantiPortingService?.GetIdCloudCombinazioneDettaglioVariante3FromChiaveTabellaDue(dueKeyWrapper);
                        if (combinazioneDettaglioVariante3Id == null)
                        {
                            combinazioneDettaglioDtoSaveWrapper.CombinazioneDettaglioDtoSave.CombinazioneId = combinazioneId.Value;
                            var requestInsertCombinazioneDettaglio = new RestRequest("/api/CombinazioniDettagli", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            requestInsertCombinazioneDettaglio.AddJsonBody(combinazioneDettaglioDtoSaveWrapper.CombinazioneDettaglioDtoSave);
                            combinazioneDettaglioVariante3Id = base.SendRequest<CombinazioneDto>(requestInsertCombinazioneDettaglio, dueKeyWrapper)?.Id;
                            dueKeyWrapper.IdCloud = combinazioneDettaglioVariante3Id ?? throw (new Exception());
                            _tabArticoliVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper, "IdCloudCombinazioneDettaglioVariante3");
                        }
                    }
                }

                // The product is posted last so it can carry the combination id resolved above.
                long? prodottoId = _tabArticoliVariantiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
                if (prodottoId == null)
                {
                    var requestInsert = new RestRequest("/api/Prodotti", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                    };
                    // Sets the product's link to the combination that was found or created in this
                    // call.
                    prodottoPortingSave.ProdottoDtoSave.CombinazioneId = combinazioneId;
                    requestInsert.AddJsonBody(prodottoPortingSave.ProdottoDtoSave);
                    prodottoId = base.SendRequest<ProdottoDto>(requestInsert, dueKeyWrapper)?.Id;
                    dueKeyWrapper.IdCloud = prodottoId ?? throw (new Exception());
                    // Called without a name, unlike the combination and detail updates, so the
                    // product id goes through the default form of AggiornaIdCloudDue.
                    _tabArticoliVariantiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            else
            {
                // Without combination data, the product is created on its own.
                long? prodottoId = _tabArticoliVariantiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
                if (prodottoId == null)
                {
                    var requestInsert = new RestRequest("/api/Prodotti", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                    };
                    // CombinazioneId is cleared explicitly, so the posted product never refers to
                    // a combination.
                    prodottoPortingSave.ProdottoDtoSave.CombinazioneId = null;
                    requestInsert.AddJsonBody(prodottoPortingSave.ProdottoDtoSave);
                    prodottoId = base.SendRequest<ProdottoDto>(requestInsert, dueKeyWrapper)?.Id;
                    dueKeyWrapper.IdCloud = prodottoId ?? throw (new Exception());
                    _tabArticoliVariantiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // True is returned both when objects were created and when every id was already
            // stored.
            return true;
        }


        /// <summary>
        /// Reuses the insert path. Because ExecutePost skips every object whose id is stored, an
        /// update sends nothing for an article that already exists in the cloud.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            return ExecutePost(dueKeyWrapper);
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletes by linking key rather than by cloud id. Only the product endpoint is called;
            // no request targets the combination or its details.
            var requestDelete = new RestRequest("/api/Prodotti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // ChiaveRaccordo is formatted with all four keys, in the order ExecutePorting builds
            // them: article, variant 1, variant 2, variant 3.
            requestDelete.AddParameter("chiaveRaccordo", string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], dueKeyWrapper.IntKeys[1], dueKeyWrapper.IntKeys[2], dueKeyWrapper.IntKeys[3]), ParameterType.QueryString);

            base.SendRequest(requestDelete, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabArticoliVariantiChangeTracking> tabArticoliVariantiChangeTrackings = ChangeTrackingPortingService.GetChangededTable<TabArticoliVariantiChangeTracking>(tabellaDue);
                    // The count is set before any row is processed, so it covers every changed row
                    // even if a later action throws.
                    ChangeTrackingTotaleModificheEntita = tabArticoliVariantiChangeTrackings.Count;
                    foreach (TabArticoliVariantiChangeTracking tabArticoliVariantiChangeTracking in tabArticoliVariantiChangeTrackings)
                    {
                        // This key order must match the IntKeys indexes that ExecuteDelete passes
                        // to ChiaveRaccordo.
                        ExecuteAction(tabellaDue, tabArticoliVariantiChangeTracking, new DueKeyWrapper() { IntKeys = new int[]
                        {
                            tabArticoliVariantiChangeTracking.idArticolo,
                            tabArticoliVariantiChangeTracking.idVariante1,
                            tabArticoliVariantiChangeTracking.idVariante2,
                            tabArticoliVariantiChangeTracking.idVariante3
                        }});
                    }
                    // Only this branch returns the processed rows; the AllTables branch ends by
                    // returning null.
                    return tabArticoliVariantiChangeTrackings;

                case CloudPortingType.AllTables:
                    TabArticoliVariantiPortingService tabArticoliVariantiPortingService = new TabArticoliVariantiPortingService(_optionManagerIdentifier);
                    // Takes the query of the first configured entry whose TabellaDUE equals the
                    // requested table.
                    string queryInformazioni = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    var listTabArticoliVariantiDueKeyWrapper = tabArticoliVariantiPortingService.GetAllId(queryInformazioni);
                    foreach (DueKeyWrapper dueKeyWrapper in listTabArticoliVariantiDueKeyWrapper)
                    {
                        // Every id from the full scan is replayed as an update, with operation
                        // "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U",
                        }, dueKeyWrapper);
                    }
                    break;
            }

            return null;
        }
    }
}
