/*
 * Uploads Produttori records to the cloud Produttori REST resource, each record identified by one
 * integer key, IdProduttore. ExecutePorting picks the records, either from change tracking or from
 * a configured full-table query minus excluded ids, and passes each one to ExecuteAction inside a
 * DueKeyWrapper. ExecutePost and ExecutePut map local data to DTOs through
 * TabProduttoriPortingService and pass the wrapper to AggiornaIdCloudDue. ExecutePut finds a
 * missing cloud id by searching online, first by code and then by description, and falls back to a
 * POST when both searches fail. ExecuteDelete addresses the cloud record by chiaveRaccordo.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Produttore;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabProduttoriPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and used for DTO mapping, local key lookups, cloud-id
        /// storage and the ChiaveRaccordo format string.
        /// </summary>
        private readonly TabProduttoriPortingService _produttorePortingService;

        public TabProduttoriPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _produttorePortingService = new TabProduttoriPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Has no body, so a GET action does no work for this table.
        /// </summary>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The insert DTO is not checked for null before it is added as the request body.
            var produttoreDtoSave = _produttorePortingService?.FromDbToDtoInsert(dueKeyWrapper, null);
            var request = new RestRequest("/api/Produttori", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // AddBody serializes the DTO in the request's RequestFormat, which is JSON here.
            request.AddBody(produttoreDtoSave);
            ProduttoreDto _dto = SendRequest<ProduttoreDto>(request, dueKeyWrapper);

            if (_dto != null)
            {
                // Only a response with an Id updates the wrapper and triggers AggiornaIdCloudDue;
                // in every case the method returns true.
                if (_dto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = _dto.Id.Value;
                    _produttorePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Lookup order: the stored cloud id, then an online search by the local code, then by
            // the local description (only when the code is empty), then a new POST.
            long? idCloud = _produttorePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                string codiceProduttoreFromDue = _produttorePortingService.GetCodiceFromChiaveTabellaDue(dueKeyWrapper);
                if (!string.IsNullOrEmpty(codiceProduttoreFromDue))
                {
                    // The chiaveRaccordo argument is left empty, so the search relies only on the
                    // filter, e.g. code ABC gives Codice EqualTo ('ABC').
                    idCloud = this.RecuperaIdCloudOnline<ProduttoreDto>(dueKeyWrapper, "Produttori", "", $"Codice EqualTo ('{codiceProduttoreFromDue}')");
                }
                else
                {
                    string descrizioneProduttoreDue = _produttorePortingService.GetDescrizioneFromChiaveTabellaDue(dueKeyWrapper);
                    if (!string.IsNullOrEmpty(descrizioneProduttoreDue))
                    {
                        // This description search runs only when the code is null or empty, and is
                        // skipped when the description is empty too.
                        idCloud = this.RecuperaIdCloudOnline<ProduttoreDto>(dueKeyWrapper, "Produttori", "", $"Descrizione EqualTo ('{descrizioneProduttoreDue}')");
                    }
                }

                // If both searches fail, the record is created through ExecutePost, and that
                // result is returned without the GET and PUT below.
                if (idCloud == null) { return ExecutePost(dueKeyWrapper); }
                _produttorePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var getRequest = new RestRequest(string.Format("/api/Produttori/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The existing cloud DTO is read so FromDbToDtoUpdate can merge the local values into
            // it.
            ProduttoreDto produttoreDtoCloud = SendRequest<ProduttoreDto>(getRequest, dueKeyWrapper);

            var produttoreDtoSave = _produttorePortingService?.FromDbToDtoUpdate(dueKeyWrapper, produttoreDtoCloud);

            var putRequest = new RestRequest("/api/Produttori", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud id is sent as an unencoded "id" query parameter, and the merged DTO is
            // sent as the body.
            putRequest.AddParameter("id", idCloud, ParameterType.QueryStringWithoutEncode);
            putRequest.AddBody(produttoreDtoSave);

            SendRequest<ProduttoreDto>(putRequest, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idProduttore = dueKeyWrapper.IntKeys[0];

            var deleteRequest = new RestRequest("/api/Produttori", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Deletion formats ChiaveRaccordo from the single IdProduttore key instead of using a
            // cloud id.
            deleteRequest.AddParameter("chiaveRaccordo", string.Format(_produttorePortingService.ChiaveRaccordo, idProduttore), ParameterType.QueryStringWithoutEncode);
            SendRequest(deleteRequest, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // Each lambda runs only when its porting type is chosen at the end of the method.
            var cloudPortingOperation = new Dictionary<CloudPortingType, Func<object>>
            {
                {
                    CloudPortingType.ChangeTracking,
                    () =>
                    {
                        var changeTrackingCollection = ChangeTrackingPortingService.GetChangededTable<TabProduttoriChangeTracking>(tabellaDue, cloudPortingType);
                        ChangeTrackingTotaleModificheEntita = changeTrackingCollection.Count;
                        foreach (TabProduttoriChangeTracking record in changeTrackingCollection)
                        {
                            // The one-element key array matches the IntKeys[0] reads in
                            // ExecuteDelete and in the exclusion filter.
                            ExecuteAction(tabellaDue, record, new DueKeyWrapper
                            {
                                IntKeys = new int[] { record.IdProduttore }
                            });
                        }
                        return changeTrackingCollection;

                    }
                },
                {
                    CloudPortingType.AllTables,
                    () =>
                    {
                        var tabProduttoriPortingService = new TabProduttoriPortingService(_optionManagerIdentifier);
                        // The query comes from the first configured all-tables entry whose
                        // TabellaDUE matches the table name.
                        string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var listaChiaviQuery = tabProduttoriPortingService.GetAllId(query);
                        var listaChiaviEscluse = GetExcludedPortingIds(new ExcludedPortingIdsRequest { TabellaDue = tabellaDue });
                        // Excluded ids are compared with the key written as a plain string, e.g.
                        // IdProduttore 42 is matched against "42".
                        var listaChiaviFiltrata = listaChiaviQuery.Where(x=> !listaChiaviEscluse.Contains(Convert.ToString(x.IntKeys[0])));
                        foreach (DueKeyWrapper dueKeyWrapper in listaChiaviFiltrata)
                        {
                            // Each remaining key is passed to ExecuteAction with a synthetic
                            // change record whose operation is "U".
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                        }
                        return null;
                    }
                }
            };
            // A porting type with no entry in the map does no work and returns null.
            return cloudPortingOperation.ContainsKey(cloudPortingType) ? cloudPortingOperation[cloudPortingType]() : null;
        }
    }
}
