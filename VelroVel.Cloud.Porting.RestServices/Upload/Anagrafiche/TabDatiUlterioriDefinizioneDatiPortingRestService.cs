/*
 * Synchronizes rows of a local DUE table with the /api/DatiUlteriori REST endpoint, following the
 * same flow as the DatiUlterioriValoriPredefiniti service. ExecutePorting collects keys from
 * change tracking or, for AllTables, from the configured query, and passes each to the inherited
 * ExecuteAction. ExecutePost sends the insert DTO and saves the returned cloud id locally.
 * ExecutePut resolves the cloud id locally, then online by ChiaveRaccordo, and falls back to a
 * POST. ExecuteDelete removes the remote record by ChiaveRaccordo. No content check stands before
 * POST or PUT, so every record is sent.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlteriore;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabDatiUlterioriDefinizioneDatiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Used by POST, PUT and DELETE; the AllTables branch creates a separate instance from the
        /// same option manager.
        /// </summary>
        private readonly TabDatiUlterioriDefinizioneDatiPortingService _tabDatiUlterioriDefinizioneDatiPortingService;

        public TabDatiUlterioriDefinizioneDatiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabDatiUlterioriDefinizioneDatiPortingService = new TabDatiUlterioriDefinizioneDatiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change-tracked row is wrapped with its id as the single int key; the
                    // row count goes to ChangeTrackingTotaleModificheEntita before the loop.
                    var dbResult = ChangeTrackingPortingService.GetChangededTable<TabDatiUlterioriDefinizioneDatiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = dbResult.Count;
                    foreach (TabDatiUlterioriDefinizioneDatiChangeTracking item in dbResult)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new[] { item.id } });
                    }

                    return dbResult;
                case CloudPortingType.AllTables:
                    var tabDatiUlterioriDefinizioneDatiPortingService = new TabDatiUlterioriDefinizioneDatiPortingService(_optionManagerIdentifier);
                    // A null config anywhere along the ?. chain short-circuits the rest and leaves
                    // the query null.
                    var tableDue = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (DueKeyWrapper item in tabDatiUlterioriDefinizioneDatiPortingService.GetAllId(tableDue))
                    {
                        // With no change-tracking record in this mode, every id is tagged as an
                        // update ("U").
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }

            // Only the change-tracking branch returns data; AllTables and unhandled types return
            // null.
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            DatoUlterioreDtoSave body = _tabDatiUlterioriDefinizioneDatiPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // AddBody serializes according to RequestFormat, JSON here, through the Newtonsoft
            // serializer set on the request.
            var client = new RestRequest($"/api/DatiUlteriori", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            client.AddBody(body);
            var result = SendRequest<DatoUlterioreDto>(client, dueKeyWrapper);
            if (result != null)
            {
                // Storing the returned Id locally lets later updates skip the online
                // ChiaveRaccordo lookup; true is returned regardless of the response.
                if (result.Id != null)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabDatiUlterioriDefinizioneDatiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Resolution order is the locally stored cloud id, then an online search by
            // ChiaveRaccordo with the first int key, otherwise a fresh POST whose result is
            // returned.
            var idCloud = _tabDatiUlterioriDefinizioneDatiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                idCloud = RecuperaIdCloudOnline<DatoUlterioreDto>(dueKeyWrapper, "DatiUlteriori", string.Format(_tabDatiUlterioriDefinizioneDatiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                _tabDatiUlterioriDefinizioneDatiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The online record is read first because FromDbToDtoUpdate builds the update body
            // from it and the local row.
            var client = new RestRequest($"/api/DatiUlteriori/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            var recordOnline = SendRequest<DatoUlterioreDto>(client, dueKeyWrapper);
            DatoUlterioreDtoSave body = _tabDatiUlterioriDefinizioneDatiPortingService.FromDbToDtoUpdate(dueKeyWrapper, recordOnline);

            client = new RestRequest($"/api/DatiUlteriori", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            // The cloud id goes in the query string as id; the PUT response is not inspected.
            client.AddParameter("id", idCloud, ParameterType.QueryStringWithoutEncode);
            client.AddBody(body);
            SendRequest<DatoUlterioreDto>(client, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete uses the ChiaveRaccordo derived from the first int key rather than the cloud
            // id, so it works even without a stored link.
            int idTabelleDue = dueKeyWrapper.IntKeys[0];
            var client = new RestRequest("/api/DatiUlteriori", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            client.AddParameter("chiaveRaccordo", string.Format(_tabDatiUlterioriDefinizioneDatiPortingService.ChiaveRaccordo, idTabelleDue), ParameterType.QueryStringWithoutEncode);
            SendRequest(client, dueKeyWrapper);
        }
    }
}
