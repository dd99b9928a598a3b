/*
 * Uploads price rows to the cloud ListiniDettagli REST resource, each row identified by five
 * integer keys (IdListino, IdArticolo and three variant ids). ExecutePorting picks the rows,
 * either from change-tracking records or from a configured full-table query minus excluded keys,
 * and passes each one to ExecuteAction inside a DueKeyWrapper. ExecutePost and ExecutePut map
 * local data to DTOs through TabPrezziVenditaPortingService and pass the wrapper to
 * AggiornaIdCloudDue. ExecutePut first looks for a cloud id, locally and then online, and falls
 * back to a POST when it finds none. ExecuteDelete addresses the cloud row by chiaveRaccordo
 * instead of by cloud id.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabPrezziVenditaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor and used by the post, put and delete paths for DTO
        /// mapping, cloud-id storage and the ChiaveRaccordo format string.
        /// </summary>
        private readonly TabPrezziVenditaPortingService _tabPrezziVenditaPortingService;

        public TabPrezziVenditaPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPrezziVenditaPortingService = new TabPrezziVenditaPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // Maps each supported porting type to its work; a lambda runs only when its type is
            // selected at the end of the method.
            var cloudPortingOperation = new Dictionary<CloudPortingType, Func<object>>
            {
                {
                    CloudPortingType.ChangeTracking,
                    () =>
                    {
                        var changeTrackingCollection = ChangeTrackingPortingService.GetChangededTable<TabPrezziVenditaChangeTracking>(tabellaDue, cloudPortingType);
                        ChangeTrackingTotaleModificheEntita = changeTrackingCollection.Count;
                        foreach (TabPrezziVenditaChangeTracking record in changeTrackingCollection)
                        {
                            // The key order here (IdListino, IdArticolo, idVariante1, idVariante2,
                            // idVariante3) is the order every other method reads from IntKeys[0]
                            // to IntKeys[4].
                            ExecuteAction(tabellaDue, record, new DueKeyWrapper
                            {
                                IntKeys = new int[] { record.IdListino, record.IdArticolo, record.idVariante1, record.idVariante2, record.idVariante3 }
                            });
                        }
                        // The change-tracking path returns its collection to the caller, while the
                        // full-table path returns null.
                        return changeTrackingCollection;

                    }
                },
                {
                    CloudPortingType.AllTables,
                    () =>
                    {
                        // This path uses its own service instance, built from the same option
                        // manager, to run the key query.
                        var tabPrezziVenditaPortingService = new TabPrezziVenditaPortingService(_optionManagerIdentifier);
                        // The query comes from the first configured all-tables entry whose
                        // TabellaDUE matches the table name.
                        string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var listaChiaviQuery = tabPrezziVenditaPortingService.GetAllId(query);
                        var listaChiaviEscluse = GetExcludedPortingIds(new ExcludedPortingIdsRequest { TabellaDue = tabellaDue });
                        // Excluded ids are compared as the five keys joined with no separator,
                        // e.g. keys 3, 120, 0, 0, 0 give "3120000".
                        var listaChiaviFiltrata = listaChiaviQuery.Where(x => !listaChiaviEscluse.Contains($"{Convert.ToString(x.IntKeys[0])}{Convert.ToString(x.IntKeys[1])}{Convert.ToString(x.IntKeys[2])}{Convert.ToString(x.IntKeys[3])}{Convert.ToString(x.IntKeys[4])}"));                                           
                        foreach (DueKeyWrapper dueKeyWrapper in listaChiaviFiltrata)
                        {
                            // Each remaining key is passed to ExecuteAction with a synthetic
                            // change record whose operation is "U", so full-table porting uses the
                            // same action entry point as tracked records.
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                        }
                        return null;
                    }
                }
            };
            // A porting type with no entry in the map does no work and returns null.
            return cloudPortingOperation.ContainsKey(cloudPortingType) ? cloudPortingOperation[cloudPortingType]() : null;
        }

        /// <summary>
        /// Has no body, so a GET action does no work for this table.
        /// </summary>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null insert DTO means the row cannot be mapped: the record is logged as discarded
            // and false is returned before any request is built.
            var listinoDettaglioDtoSave = _tabPrezziVenditaPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);
            if (listinoDettaglioDtoSave == null)
            {
                WriteDoubleLogInfo("Record scartato perchè il prodotto non esiste.");
                return false;
            }
            // Every request in this class uses JSON with the Newtonsoft serializer and a 120000 ms
            // timeout.
            var request = new RestRequest("/api/ListiniDettagli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(listinoDettaglioDtoSave);
            ListinoDettaglioDto _dto = SendRequest<ListinoDettaglioDto>(request, dueKeyWrapper);

            if (_dto != null)
            {
                // The returned Id is copied into the wrapper before AggiornaIdCloudDue, because
                // that call receives only the wrapper.
                if (_dto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = _dto.Id.Value;
                    _tabPrezziVenditaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            // True is returned once the POST has been sent, even if the response was null or
            // carried no Id.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is resolved in order: the locally stored id, then an online lookup by
            // chiaveRaccordo, then a fresh POST whose result becomes this method's result.
            long? idCloud = _tabPrezziVenditaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                idCloud = this.RecuperaIdCloudOnline<ListinoDettaglioDto>(dueKeyWrapper, "ListiniDettagli", string.Format(_tabPrezziVenditaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], dueKeyWrapper.IntKeys[1], dueKeyWrapper.IntKeys[2], dueKeyWrapper.IntKeys[3], dueKeyWrapper.IntKeys[4]));
                if (idCloud == null) { return ExecutePost(dueKeyWrapper); }
                _tabPrezziVenditaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var getRequest = new RestRequest(string.Format("/api/ListiniDettagli/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The current cloud DTO is fetched first so FromDbToDtoUpdate can build the update
            // from both it and the local row.
            ListinoDettaglioDto listinoDettaglioDtoCloud = SendRequest<ListinoDettaglioDto>(getRequest, dueKeyWrapper);

            var listinoDettaglioDtoSave = _tabPrezziVenditaPortingService?.FromDbToDtoUpdate(dueKeyWrapper, listinoDettaglioDtoCloud);
            if (listinoDettaglioDtoSave == null)
            {
                WriteDoubleLogInfo("Record scartato perchè il prodotto non esiste.");
                return false;
            }
            var putRequest = new RestRequest("/api/ListiniDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud id is sent as an unencoded "id" query parameter, and the JSON body carries
            // the new values.
            putRequest.AddParameter("id", idCloud, ParameterType.QueryStringWithoutEncode);
            putRequest.AddJsonBody(listinoDettaglioDtoSave);

            SendRequest<ListinoDettaglioDto>(putRequest, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idListino = dueKeyWrapper.IntKeys[0];
            int idArticolo = dueKeyWrapper.IntKeys[1];
            int idVariante1 = dueKeyWrapper.IntKeys[2];
            int idVariante2 = dueKeyWrapper.IntKeys[3];
            int idVariante3 = dueKeyWrapper.IntKeys[4];

            var deleteRequest = new RestRequest("/api/ListiniDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The DELETE addresses the cloud row by chiaveRaccordo, built from the five keys in
            // IntKeys order, so it needs no cloud-id lookup.
            deleteRequest.AddParameter("chiaveRaccordo", string.Format(_tabPrezziVenditaPortingService.ChiaveRaccordo, idListino, idArticolo, idVariante1, idVariante2, idVariante3), ParameterType.QueryStringWithoutEncode);
            SendRequest(deleteRequest, dueKeyWrapper);
        }
    }
}
