/*
 * Sends competence-area rows from the local DUE table to the REST API at /api/AreeCompetenze.
 * ExecutePorting selects the rows, either from change tracking or from every id returned by a
 * configured query, and hands each one to ExecuteAction with a DueKeyWrapper whose single integer
 * key is the row id. ExecutePost converts the row to a DTO and, when the server answers with an
 * id, stores it as IdCloud and writes it back locally. ExecutePut finds the cloud id locally, then
 * online by ChiaveRaccordo, and falls back to ExecutePost when neither search finds one.
 * ExecuteDelete addresses the record by ChiaveRaccordo rather than by cloud id.
 */
using System.Linq;
using System;
using AutoMapper;
using RestSharp;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenza;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabAreeCompetenzaPortingRestService : PortingUploadRestService
    {
        private readonly TabAreeCompetenzaPortingService _tabAreeCompetenzaPortingService;

        public TabAreeCompetenzaPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabAreeCompetenzaPortingService = new TabAreeCompetenzaPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // The size of the change list is recorded in
                    // ChangeTrackingTotaleModificheEntita before processing, and the list itself
                    // becomes the method's result.
                    var lsptAreeCompetenza = ChangeTrackingPortingService.GetChangededTable<TabAreeCompetenzaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = lsptAreeCompetenza.Count;
                    foreach (var item in lsptAreeCompetenza)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.id } });
                    }
                    return lsptAreeCompetenza;
                case CloudPortingType.AllTables:
                    var areeCompetenze = new TabAreeCompetenzaPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables entry whose TabellaDUE matches; it stays
                    // null when there is no TableConfig or no matching entry.
                    var queryAreeCompetenza = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (var item in areeCompetenze.GetAllId(queryAreeCompetenza))
                    {
                        // Full porting has no change records, so each id is paired with a
                        // synthetic record whose operation is "U" (update).
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }
            // The AllTables path and any other porting type return null; only change tracking
            // returns its list.
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The second argument is null because an insert has no online DTO to merge with.
            var obj = _tabAreeCompetenzaPortingService.FromDbToDtoInsert(dueKeyWrapper, null);
            RestRequest request = new RestRequest("/api/AreeCompetenze", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddBody(obj);

            var area = SendRequest<AreaCompetenzaDto>(request, dueKeyWrapper);

            // IdCloud is set and saved through AggiornaIdCloudDue only when the response carries
            // an id; otherwise nothing is written back, but the method still returns true.
            if (area != null)
            {
                if (area.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = area.Id.Value;
                    _tabAreeCompetenzaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var id = _tabAreeCompetenzaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // recupero id cloud per chiave
            if (!id.HasValue)
            {
                // ChiaveRaccordo is a format string filled with the first integer key, so row id 7
                // is looked up by the key that the format produces for 7.
                id = RecuperaIdCloudOnline<AreaCompetenzaDto>(dueKeyWrapper, "AreeCompetenze", string.Format(_tabAreeCompetenzaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!id.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    this._tabAreeCompetenzaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // The current online record is read first so that FromDbToDtoUpdate can build the
            // update from it and the local row.
            RestRequest request = new RestRequest(string.Format("/api/AreeCompetenze/{0}", id), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoOnline = SendRequest<AreaCompetenzaDto>(request, dueKeyWrapper);

            var obj = _tabAreeCompetenzaPortingService.FromDbToDtoUpdate(dueKeyWrapper, dtoOnline);
            request = new RestRequest("/api/AreeCompetenze", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The PUT carries the cloud id as a query-string parameter, not as a path segment.
            request.AddParameter("id", id, ParameterType.QueryString);

            request.AddBody(obj);

            SendRequest<AreaCompetenzaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // This is the local DUE key, not the cloud id; it only feeds the ChiaveRaccordo below.
            int id = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest("/api/AreeCompetenze", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The delete is addressed by the same ChiaveRaccordo format used for the online lookup
            // in ExecutePut.
            request.AddParameter("chiaveRaccordo", string.Format(_tabAreeCompetenzaPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
