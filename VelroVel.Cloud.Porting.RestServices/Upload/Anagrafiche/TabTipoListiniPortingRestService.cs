/*
 * Uploads retail price list records from the local database to the cloud REST API under
 * /api/Listini/Retail. ExecutePorting picks the rows, either from change tracking or from a
 * configured full-table query, and hands each local key to the base class's ExecuteAction.
 * ExecutePost creates a cloud record and stores the returned cloud id locally. ExecutePut looks
 * that id up, reads the current cloud record, builds the update from it and sends it back, and
 * creates the record instead when no id is known. ExecuteDelete addresses the cloud record by a
 * link key built from the local id.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Listino;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
public class TabTipoListiniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Converts local rows to DTOs and keeps the local-to-cloud id mapping; created once per
        /// instance and shared by all request methods.
        /// </summary>
        private readonly TabTipoListiniPortingService _tipoListiniPortingService;

        public TabTipoListiniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tipoListiniPortingService = new TabTipoListiniPortingService(optionManagerIdentifier);

        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the create payload from the local row identified by the wrapper's keys.
            var listinoDtoSave = _tipoListiniPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            // Every request here uses a 120000 ms (two minute) timeout and the Newtonsoft
            // serializer to write the DTOs as JSON.
            var request = new RestRequest("/api/Listini/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(listinoDtoSave);
            var response = SendRequest<ListinoDto>(request, dueKeyWrapper);
            // The cloud id is saved only when the server returns a DTO carrying one; otherwise
            // nothing is stored, and a later ExecutePut will find no id and create again.
            if (response != null)
            {
                if (response.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _tipoListiniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            // Returns true whatever the response was.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Looks up the cloud id previously saved for this local key.
            var id = _tipoListiniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // No saved id means the row was never uploaded, so it is created instead of updated.
            if (!id.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // No method is set, so RestSharp sends a GET to fetch the current cloud record.
            var request =
                new RestRequest($"/api/Listini/Retail/{id}")
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };



            var responseC = SendRequest<ListinoDto>(request, dueKeyWrapper);
            // The fetched record is passed in so the update payload is built against the cloud
            // state, which is why the GET must run before the PUT.
            var listinoDto = _tipoListiniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, responseC);
            var requestU = new RestRequest($"/api/Listini/Retail/{id}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            requestU.AddJsonBody(listinoDto);


            // The PUT response is not inspected and true is returned regardless.
            var response = SendRequest<ListinoDto>(requestU, dueKeyWrapper);
            return true;
        }


        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion needs no cloud id: the first int key is placed into the ChiaveRaccordo
            // format string and sent as the chiaveRaccordo query parameter.
            var id = dueKeyWrapper.IntKeys[0];
            var request =
                new RestRequest("/api/Listini/Retail", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
            request.AddParameter("chiaveRaccordo", string.Format(_tipoListiniPortingService.ChiaveRaccordo, id),
                ParameterType.QueryString);


            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Only rows changed since the last sync come back; their count goes to
                    // ChangeTrackingTotaleModificheEntita and each change is dispatched with
                    // IdListino as the single int key.
                    var tabTipoListinoChangeTrackings = ChangeTrackingPortingService.GetChangededTable<TabTipoListiniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = tabTipoListinoChangeTrackings.Count;
                    foreach (var tipriLucinoTr in tabTipoListinoChangeTrackings)
                    {
                        ExecuteAction(tabellaDue, tipriLucinoTr, new DueKeyWrapper { IntKeys = new int[] { tipriLucinoTr.IdListino } });
                    }
                    return tabTipoListinoChangeTrackings;
                case CloudPortingType.AllTables:
                    // A full upload reads every id through the query configured for this table and
                    // marks each one with operation U, so each row is handled as an update.
                    var tabTipoListinoPortingService = new TabTipoListiniPortingService(_optionManagerIdentifier);
                    var tableName = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var id in tabTipoListinoPortingService.GetAllId(tableName))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }
            // Returns null for a full upload and for any other porting type; only the
            // change-tracking path returns its list.
            return null;
        }
    }

}
