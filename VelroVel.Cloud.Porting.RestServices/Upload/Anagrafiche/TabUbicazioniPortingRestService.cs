/*
 * Uploads storage location records from the local database to the cloud REST API under
 * /api/Ubicazioni. ExecutePorting selects rows from change tracking or a configured full-table
 * query and passes each local key to the base class's ExecuteAction. ExecutePost creates a cloud
 * record and saves the returned id locally. ExecutePut first checks the local mapping, then
 * searches the cloud by link key, and creates the record only when both find nothing. Before it
 * updates, it reads the cloud record and builds the payload from it. ExecuteDelete targets the
 * cloud record through the same link key, built from the local id.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Ubicazione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using Newtonsoft.Json;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabUbicazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Handles DTO conversion and the local-to-cloud id mapping for all request methods of this
        /// instance.
        /// </summary>
        private readonly TabUbicazioniPortingService _tabUbicazioniPortingService;
        public TabUbicazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabUbicazioniPortingService = new TabUbicazioniPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Fetches only rows changed since the last sync; the count is published before
                    // the per-row dispatch, which uses IdUbicazione as the single int key.
                    var tabTipoDatiPagamentoChangeTrackings =
                        ChangeTrackingPortingService.GetChangededTable<TabUbicazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = tabTipoDatiPagamentoChangeTrackings.Count;
                    foreach (var tipriLucinoTr in tabTipoDatiPagamentoChangeTrackings)
                    {
                        ExecuteAction(tabellaDue, tipriLucinoTr, new DueKeyWrapper { IntKeys = new int[] { tipriLucinoTr.IdUbicazione } });
                    }
                    return tabTipoDatiPagamentoChangeTrackings;

                case CloudPortingType.AllTables:
                    // Reads every id through the query configured for this table and marks each as
                    // operation U, so the whole table is sent as updates.
                    var tabTipoDatiPagamentoPortingService = new TabUbicazioniPortingService(_optionManagerIdentifier);
                    var tableName = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var id in tabTipoDatiPagamentoPortingService.GetAllId(tableName))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }
            // Null is returned for a full upload and any other porting type; only change tracking
            // returns its list.
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {

            var ubicazioneDtoSave = _tabUbicazioniPortingService.FromDbToDtoInsert(dueKeyWrapper);
            var request = new RestRequest("/api/Ubicazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // With RequestFormat set to Json, AddBody writes the DTO through the request's
            // Newtonsoft serializer.
            request.AddBody(ubicazioneDtoSave);
            var response = SendRequest<UbicazioneDto>(request, dueKeyWrapper);
            // The cloud id is stored locally only when the response carries one; true is returned
            // in every case.
            if (response != null)
            {
                if (response.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _tabUbicazioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);

                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First tries the cloud id saved locally for this key.
            var id = _tabUbicazioniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!id.HasValue)
            {
                // With no local id, asks the cloud for a record matching the link key built from
                // the first int key, so a record created earlier without a saved mapping is not
                // duplicated.
                id = RecuperaIdCloudOnline<UbicazioneDto>(
                    dueKeyWrapper, $"Ubicazioni",
                    string.Format(_tabUbicazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                // Only when neither lookup finds an id is the record created.
                if (!id.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                // Hands the wrapper to AggiornaIdCloudDue, the same call ExecutePost uses to store
                // a cloud id locally.
                _tabUbicazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // No method is given, so this is a GET for the current cloud record, with the id in
            // the path.
            var request =
                new RestRequest($"/api/Ubicazioni/{id}")
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };



            var responseC = SendRequest<UbicazioneDto>(request, dueKeyWrapper);
            // The update DTO is built from the local row together with the fetched cloud record,
            // so the GET has to complete first.
            var ubicazioneDtoSave1 = _tabUbicazioniPortingService.FromDbToDtoUpdate(dueKeyWrapper, responseC);
            // Unlike the GET, the PUT goes to the collection path and carries the id as a query
            // parameter.
            request = new RestRequest("/api/Ubicazioni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddBody(ubicazioneDtoSave1);


            var response = SendRequest<UbicazioneDto>(request, dueKeyWrapper);

            // The PUT response is ignored and true is always returned.
            return true;
        }


        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first int key is formatted into ChiaveRaccordo and sent as the chiaveRaccordo
            // query parameter, so deletion does not depend on a stored cloud id.
            var id = dueKeyWrapper.IntKeys[0];
            var request =
                new RestRequest("/api/Ubicazioni", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
            request.AddParameter("chiaveRaccordo",
                string.Format(_tabUbicazioniPortingService.ChiaveRaccordo, id),
                ParameterType.QueryString);


            SendRequest(request, dueKeyWrapper);
        }

    }

}
