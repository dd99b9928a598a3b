/*
 * Pushes rows of a local table keyed by one integer to the cloud "/api/Reparti" REST resource.
 * ExecutePorting collects the keys to send, either from change-tracking rows or from a configured
 * query over all ids, and hands each one to the base class's ExecuteAction. ExecutePost creates
 * the remote record and writes the returned cloud id back through AggiornaIdCloudDue. ExecutePut
 * finds the cloud id first in the local mapping, then online by link key, and falls back to
 * ExecutePost when neither lookup finds it. ExecuteDelete identifies the remote record by its link
 * key, not by its cloud id.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using Method = RestSharp.Method;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabFamigliePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Data-side service, built once in the constructor, that maps local rows to DTOs, reads
        /// and stores cloud ids, and supplies the ChiaveRaccordo link-key format.
        /// </summary>
        private readonly TabFamigliePortingService _tabFamigliePortingService;

        public TabFamigliePortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabFamigliePortingService = new TabFamigliePortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true even when the response is null or has no Id; in that case no cloud id is
        /// saved locally.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var repartoDtoSave = _tabFamigliePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            const string resourceUrl = "/api/Reparti";
            // The timeout is in milliseconds, so 120000 gives each call two minutes.
            var request = new RestRequest(resourceUrl, Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddBody(repartoDtoSave);

            var repartoDto = SendRequest<RepartoDto>(request, dueKeyWrapper);

            if (repartoDto != null)
            {
                // The cloud id is copied into the wrapper before AggiornaIdCloudDue, so the
                // service receives the local key and the new id together.
                if (repartoDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = repartoDto.Id.Value;
                    _tabFamigliePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {

            var repartoId = _tabFamigliePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (repartoId == null)
            {
                // The link key puts the first integer key into the ChiaveRaccordo format; with
                // IntKeys {7}, the {0} placeholder becomes 7.
                repartoId = RecuperaIdCloudOnline<RepartoDto>(dueKeyWrapper, "Reparti", string.Format(_tabFamigliePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                // The record is unknown both locally and online, so it is created instead of
                // updated.
                if (repartoId == null)
                    return ExecutePost(dueKeyWrapper);

                _tabFamigliePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var resourceUrl = string.Format("/api/Reparti/{0}", repartoId);
            // The current remote record is fetched first so that FromDbToDtoUpdate can build the
            // update from it together with the local row.
            var request = new RestRequest(resourceUrl, Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var repartoDto = SendRequest<RepartoDto>(request, dueKeyWrapper);

            var repartoDtoSave = _tabFamigliePortingService?.FromDbToDtoUpdate(dueKeyWrapper, repartoDto);

            resourceUrl = "/api/Reparti";
            request = new RestRequest(resourceUrl, Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The target id goes in the query string, while the body carries the merged DTO.
            request.AddParameter("id", repartoId, ParameterType.QueryString);
            request.AddBody(repartoDtoSave);

            SendRequest<RepartoDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion uses only the first integer key, formatted into the same link key that
            // ExecutePut uses for its online lookup.
            int intKey = dueKeyWrapper.IntKeys[0];

            const string resourceUrl = "/api/Reparti";
            var request = new RestRequest(resourceUrl, Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabFamigliePortingService.ChiaveRaccordo, intKey), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// In ChangeTracking mode it returns the processed change list; in AllTables mode it
        /// returns null after the loop.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            #region Init
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    #region DueToCloud
                    var changeTrackings = ChangeTrackingPortingService.GetChangededTable<TabFamiglieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is recorded on the base class before any row is processed.
                    ChangeTrackingTotaleModificheEntita = changeTrackings.Count;

                    foreach (var changeTracking in changeTrackings)
                    {
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper { IntKeys = new int[] { changeTracking.IdFamiglia } });
                    }
                    return changeTrackings;
                #endregion
                case CloudPortingType.AllTables:
                    #region CloudToDue
                    var tabFamigliePortingService = new TabFamigliePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the requested table.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var ids = tabFamigliePortingService.GetAllId(query);

                    foreach (var id in ids)
                    {
                        // Each id is marked "U", the update code used by SQL Server change
                        // tracking, so a full export goes through the same path as a changed row.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
                    #endregion
            }

            #endregion


            return null;
        }
    }
}
