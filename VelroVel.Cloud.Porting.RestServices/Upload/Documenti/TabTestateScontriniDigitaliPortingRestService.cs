/*
 * Sends digital receipt headers to the cloud endpoint "/api/ScontriniRt". It maps database rows to
 * DTOs through the porting service and sends them with the base class's send helpers.
 * ExecutePorting collects either every id from a configured query or the change-tracked rows, and
 * passes each one to the inherited ExecuteAction. After a POST, the returned cloud id is saved
 * locally. ExecutePut uses that saved id and falls back to POST when none exists yet.
 */
using System;
using System.Linq;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Init;

using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoRt;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabTestateScontriniDigitaliPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by the POST, PUT and DELETE paths to map rows
        /// and read or store cloud ids.
        /// </summary>
        private readonly TabTestateScontriniDigitaliPortingService _tabTestateScontriniDigitaliPortingService;

        #region COSTRUTTORE

        public TabTestateScontriniDigitaliPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabTestateScontriniDigitaliPortingService = new TabTestateScontriniDigitaliPortingService(optionManagerIdentifier);
        }

        #endregion


        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }


        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {

            // Builds the insert DTO from the row identified by the wrapper's keys.
            ScontrinoRtDtoSave postObject = _tabTestateScontriniDigitaliPortingService?.FromDbToDtoInsert(dueKeyWrapper);


            RestRequest restRequest = new RestRequest(Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Resource = "/api/ScontriniRt",
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(postObject);
            // Uses the response-returning helper so the Id assigned by the cloud can be read back.
            var apiResponse = SendRequestForApiResponse<ScontrinoRtDto>(restRequest, dueKeyWrapper);

            // When no Id comes back, the local row keeps no cloud id, so a later ExecutePut will
            // POST it again.
            if (apiResponse != null && apiResponse.data?.Id != null)
            {
                // The id is set on the wrapper first because AggiornaIdCloudDue receives it only
                // through the wrapper.
                dueKeyWrapper.IdCloud = apiResponse?.data?.Id;
                _tabTestateScontriniDigitaliPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }


        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {

            // A null result means the row was never posted, or its id was never stored.
            var id = _tabTestateScontriniDigitaliPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (id == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            ScontrinoRtDtoSave postObject = _tabTestateScontriniDigitaliPortingService.FromDbToDtoUpdate(dueKeyWrapper);

            RestRequest restRequest = new RestRequest(Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Resource = "/api/ScontriniRt",
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud id is sent in the query string, and the update DTO is sent as the body.
            restRequest.AddParameter("id", id, ParameterType.QueryString);

            restRequest.AddJsonBody(postObject);
            SendRequest<ScontrinoRtDto>(restRequest, dueKeyWrapper);
            return true;
        }


        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {

            // Expects the header id as the first integer key, matching the wrapper built in
            // ExecutePorting's change-tracking branch.
            var idTestata = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest(Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Resource = "/api/ScontriniRt",
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Deletes by a link key made by formatting the ChiaveRaccordo pattern with the header
            // id. For example, a header id of 42 fills the pattern's placeholder with 42. No
            // stored cloud id is needed.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabTestateScontriniDigitaliPortingService.ChiaveRaccordo, idTestata),
                ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }


        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    // A separate service is used here only to list the ids the configured query
                    // returns.
                    var tabTestateScontriniPortingService = new TabTestateScontriniPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the requested table.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (var id in tabTestateScontriniPortingService.GetAllId(query))
                    {
                        // Every id is queued with operation "U", whether or not it already exists
                        // in the cloud.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, id);
                    }
                    break;
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    var changeTrackingModificati = ChangeTrackingPortingService.GetChangededTable<TabTestateScontriniDigitaliChangeTracking>(tabellaDue, cloudPortingType);
                    // The total is stored before processing, so it counts every change found.
                    ChangeTrackingTotaleModificheEntita = changeTrackingModificati.Count;
                    foreach (var item in changeTrackingModificati)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new[] { item.idTestata }, CloudPortingType = cloudPortingType });
                    }
                    // Only the change-tracking branches return their list; AllTables and any other
                    // type fall through to null.
                    return changeTrackingModificati;
            }
            return null;
        }
    }
}
