/*
 * Uploads rows of the local TabOpzioni table to the cloud REST endpoint /api/TabOpzioni, with
 * TabOpzioniPortingService mapping each row to a DTO and storing cloud ids locally. ExecutePorting
 * collects the keys to process, from change tracking or from a configured query over the whole
 * table, and hands each one to the base ExecuteAction together with a change record. ExecutePost
 * creates the remote record and writes the returned cloud id back. ExecutePut finds the cloud id
 * locally, then online, and otherwise posts; it then reads the remote record and sends the merged
 * update. ExecuteDelete removes the record by its link key.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RestSharp;
using Newtonsoft.Json;

using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Due.TabOpzioni;

using static VelroVel.Cloud.Core.FwkEnumeratori;
namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabOpzioniPortingRestService : PortingUploadRestService
    {
        #region Services
        /// <summary>
        /// Mapping and local-id service shared by the post, put and delete paths, built once from
        /// the same option manager handed to the base class.
        /// </summary>
        readonly TabOpzioniPortingService _tabOpzioniPortingService;
        #endregion

        #region Const
        public TabOpzioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabOpzioniPortingService = new TabOpzioniPortingService(optionManagerIdentifier);
        }
        #endregion

        #region Main
        /// <summary>
        /// Returns the change-tracking list in ChangeTracking mode, and null in AllTables mode or
        /// for any other porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabOpzioniChangeTracking> changedTables = ChangeTrackingPortingService.GetChangededTable<TabOpzioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // Set before the loop, so the full number of pending changes is recorded even
                    // if processing stops partway.
                    ChangeTrackingTotaleModificheEntita = changedTables.Count;
                    foreach (TabOpzioniChangeTracking changedTable in changedTables)
                        ExecuteAction(tabellaDue, changedTable, new DueKeyWrapper { IntKeys = new int[] { changedTable.ID } });

                    return changedTables;
                case CloudPortingType.AllTables:
                    TabOpzioniPortingService tabOpzioniPortingService = new TabOpzioniPortingService(_optionManagerIdentifier);
                    // Null when the table config, its list or a matching entry is missing; that
                    // null is passed to GetAllId as is.
                    string tableConfigQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    List<DueKeyWrapper> keysWrapper = tabOpzioniPortingService.GetAllId(tableConfigQuery);
                    foreach (DueKeyWrapper keyWrapper in keysWrapper)
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, keyWrapper);
                    break;
                default:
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
            // The null second argument means there is no existing remote DTO to build on, unlike
            // FromDbToDtoUpdate in ExecutePut.
            TabOpzioniDtoSave tabOpzioniDtoSave = _tabOpzioniPortingService.FromDbToDtoInsert(dueKeyWrapper, null);
            // Timeout is in milliseconds, so 120000 gives each request two minutes.
            RestRequest request = new RestRequest("/api/TabOpzioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(tabOpzioniDtoSave);
            var tabOpzioniDto = SendRequest<TabOpzioniDto>(request, dueKeyWrapper);
            // The cloud id is written back only when the server returns a DTO carrying an Id;
            // otherwise nothing is stored, yet the method still returns true.
            if (tabOpzioniDto != null)
            {
                if (tabOpzioniDto.Id != null)
                {
                    dueKeyWrapper.IdCloud = tabOpzioniDto.Id.Value;
                    _tabOpzioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Resolution order: the cloud id saved locally, then a search on the server by link
            // key, and only when both are missing a fresh POST.
            long? idCloud = _tabOpzioniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // The link key is ChiaveRaccordo formatted with the first integer key, so key 42
                // fills its {0} placeholder; ExecuteDelete builds the same key.
                idCloud = RecuperaIdCloudOnline<TabOpzioniDto>(dueKeyWrapper, "TabOpzioni", string.Format(_tabOpzioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]), null);
                if (idCloud == null)
                    return ExecutePost(dueKeyWrapper);
                //probabilmente riprova a fare put e non ha aggiornato idcloud in fase di post iniziale
                else _tabOpzioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current remote record is fetched first so that FromDbToDtoUpdate can build the
            // save DTO on top of it.
            RestRequest requestGetById = new RestRequest($"/api/TabOpzioni/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            TabOpzioniDto tabOpzioniDtoGetById = SendRequest<TabOpzioniDto>(requestGetById, dueKeyWrapper);
            TabOpzioniDtoSave tabOpzioniDtoSave = _tabOpzioniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, tabOpzioniDtoGetById);
            var put_request = new RestRequest("/api/TabOpzioni", Method.PUT);
            put_request.RequestFormat = DataFormat.Json;
            put_request.Timeout = 120000;
            put_request.JsonSerializer = NewtonsoftJsonSerializer.Default;

            // Unlike the GET, this PUT carries the cloud id as an id query-string parameter, not
            // in the path; the response is not inspected and the method returns true.
            put_request.AddParameter("id", idCloud, ParameterType.QueryString);
            put_request.AddJsonBody(tabOpzioniDtoSave);
            SendRequest<TabOpzioniDto>(put_request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Requires at least one integer key; an empty IntKeys throws here.
            var Intchiave = dueKeyWrapper.IntKeys[0];
            var delete_request = new RestRequest("/api/TabOpzioni", Method.DELETE);
            delete_request.RequestFormat = DataFormat.Json;
            delete_request.Timeout = 120000;
            delete_request.JsonSerializer = NewtonsoftJsonSerializer.Default;

            // Deletion targets the link key rather than the cloud id, so no cloud id lookup is
            // made.
            delete_request.AddParameter("chiaveRaccordo", String.Format(_tabOpzioniPortingService.ChiaveRaccordo, Intchiave), ParameterType.QueryString);
            SendRequest(delete_request, dueKeyWrapper);
        }
        #endregion
    }
}
