/*
 * Pushes zone records from the local table to the cloud REST endpoint /api/Zone. ExecutePorting
 * picks records either from change tracking or from every id returned by a configured query, and
 * hands each one to the inherited ExecuteAction together with a change operation. ExecutePost
 * creates a zone and writes the returned cloud id back locally. ExecutePut first resolves the
 * cloud id (local lookup, then an online search by linking key, otherwise a post), then reads the
 * remote zone, merges it with local data and sends the update. ExecuteDelete addresses the remote
 * zone by its linking key rather than by cloud id.
 */
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Zona;
using System;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Linq;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabZonePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Shared by the post, put, delete and import paths for reading local rows, building DTOs,
        /// formatting the linking key and storing cloud ids.
        /// </summary>
        private readonly TabZonePortingService _tabZonePortingService;

        public TabZonePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabZonePortingService = new TabZonePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var listTabZoneChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabZoneChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // Stores the number of changed rows in the inherited counter before any of
                    // them is sent.
                    this.ChangeTrackingTotaleModificheEntita = listTabZoneChangeTracking.Count;

                    foreach (var tabZoneChangeTracking in listTabZoneChangeTracking)
                    {
                        // Each change is keyed by its IdZona as the single integer key, and the
                        // change record carries the operation to perform.
                        ExecuteAction(tabellaDue, tabZoneChangeTracking, new DueKeyWrapper { IntKeys = new int[] { tabZoneChangeTracking.IdZona } });
                    }
                    // Only this branch returns the list. The AllTables branch breaks out and
                    // returns null.
                    return listTabZoneChangeTracking;

                case CloudPortingType.AllTables:
                    var tabZonePortingService = new TabZonePortingService(_optionManagerIdentifier);
                    // The query comes from the first AllTables entry whose TabellaDUE matches. If
                    // any link in this chain is missing, a null query is passed on to GetAllId.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    var listDueKeyWrapper = tabZonePortingService.GetAllId(query);

                    foreach (var dueKeyWrapper in listDueKeyWrapper)
                    {
                        // Every id is marked with operation "U", so each row is sent as an update
                        // whether or not it changed.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                    }
                    break;
            }
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var zonaDtoSave = _tabZonePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/Zone", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // The timeout is in milliseconds, so 120000 is two minutes.
            request.Timeout = 120000;
            request.JsonSerializer = NewtonsoftJsonSerializer.Default;
            request.AddJsonBody(zonaDtoSave);

            var restResponse = SendRequest<ZonaDto>(request, dueKeyWrapper);
            if (restResponse != null)
            {
                // A null response or a response without an Id skips the write-back, yet the method
                // still returns true.
                if (restResponse.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = restResponse.Id.Value;
                    _tabZonePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is resolved in three steps: from the local table, then by an online
            // search, and failing both by creating the zone with a post.
            long? idCloud = _tabZonePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // lo cerco su Online
                idCloud = RecuperaIdCloudOnline<ZonaDto>(dueKeyWrapper, "Zone", string.Format(_tabZonePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    // Se non esiste
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // Uso quello che ho trovato
                    _tabZonePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            //Verifica se serve aggiornamento
            var requestGet = new RestRequest($"/api/Zone/{idCloud}", Method.GET);
            requestGet.RequestFormat = DataFormat.Json;
            requestGet.Timeout = 120000; //2 Minuti
            requestGet.JsonSerializer = NewtonsoftJsonSerializer.Default;

            var restResponseGet = SendRequest<ZonaDto>(requestGet, dueKeyWrapper);
            // The remote zone just read is passed in with the local key, so the update DTO is
            // built on top of the current cloud state.
            var zonaDtoSave = _tabZonePortingService.FromDbToDtoUpdate(dueKeyWrapper, restResponseGet);

            var request = new RestRequest("/api/Zone", Method.PUT);
            request.RequestFormat = DataFormat.Json;
            request.Timeout = 120000;
            request.JsonSerializer = NewtonsoftJsonSerializer.Default;
            // The cloud id travels in the query string and the DTO in the body. The response is
            // not checked, and the method returns true.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(zonaDtoSave);

            var restResponse = SendRequest<ZonaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idZona = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Zone", Method.DELETE);
            request.RequestFormat = DataFormat.Json;
            request.Timeout = 120000;
            request.JsonSerializer = NewtonsoftJsonSerializer.Default;
            // Deletion uses the linking key built from IdZona, so no cloud id has to be resolved
            // first.
            request.AddParameter("chiaveRaccordo", string.Format(_tabZonePortingService.ChiaveRaccordo, idZona), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var idZona = dueKeyWrapper.IntKeys[0];

            // Reads the change-tracking rows for this zone only. Only the first row is acted on,
            // with the caller's CloudPortingType. If there are no rows, nothing is sent and the
            // method still returns true.
            var listTabZoneChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabZoneChangeTracking>("tabZone", $"IdZona = {idZona}");
            if (listTabZoneChangeTracking != null && listTabZoneChangeTracking.Any() == true)
            {
                var tabZoneChangeTracking = listTabZoneChangeTracking.FirstOrDefault();
                ExecuteAction("tabZone", tabZoneChangeTracking, new DueKeyWrapper { IntKeys = new int[] { tabZoneChangeTracking.IdZona }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            return true;
        }
    }
}
