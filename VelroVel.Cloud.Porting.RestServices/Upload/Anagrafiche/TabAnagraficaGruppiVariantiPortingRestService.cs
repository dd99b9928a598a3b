/*
 * Pushes rows of a local table to the cloud endpoint /api/VariantiProdottiGruppi by create, update
 * and delete calls built with RestSharp. TabAnagraficaGruppiVariantiPortingService builds the DTOs
 * and keeps the cloud id stored against each local key, and ExecutePut uses that stored id to
 * choose between updating and falling back to ExecutePost. ExecutePorting walks either the
 * change-tracked rows or every id from a configured query and hands each to the inherited
 * ExecuteAction.
 */
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoGruppo;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabAnagraficaGruppiVariantiPortingRestService : PortingUploadRestService
    {
        private readonly TabAnagraficaGruppiVariantiPortingService _anagraficaGruppiVariantiPortingService = default!;
        public TabAnagraficaGruppiVariantiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _anagraficaGruppiVariantiPortingService = new TabAnagraficaGruppiVariantiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Builds the insert DTO from the local row and posts it. When the reply carries an Id,
        /// that id is written into the wrapper and then stored locally, so later updates find it. A
        /// null reply or missing Id leaves the stored id untouched, and true is returned in every
        /// case.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var model = _anagraficaGruppiVariantiPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // Timeout is in milliseconds, so each request in this class waits up to 120 seconds.
            var restRequest = new RestRequest("/api/VariantiProdottiGruppi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddBody(model);

            var response = SendRequest<VarianteProdottoGruppoDto>(restRequest, dueKeyWrapper);
            if (response != null)
            {
                if (response.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = response.Id;
                    _anagraficaGruppiVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        /// <summary>
        /// An update reads before it writes: the stored cloud id is looked up, the current cloud
        /// record is fetched, and the update DTO is built from both the local row and that record.
        /// With no stored id, the row is posted as new instead.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _anagraficaGruppiVariantiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var restRequest = new RestRequest($"/api/VariantiProdottiGruppi/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var response = SendRequest<VarianteProdottoGruppoDto>(restRequest, dueKeyWrapper);
            // A stored id whose cloud record is gone is cleared and the group is created again.
            if (response == null)
            {
                _anagraficaGruppiVariantiPortingService?.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return ExecutePost(dueKeyWrapper);
            }

            var model = _anagraficaGruppiVariantiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, response);

            restRequest = new RestRequest("/api/VariantiProdottiGruppi", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Here the id travels in the query string (id 42 gives
            // /api/VariantiProdottiGruppi?id=42), whereas the GET above carried it in the path.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddBody(model);

            SendRequest<VarianteProdottoGruppoDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used. It is formatted into the service's
            // ChiaveRaccordo template and sent as the chiaveRaccordo query parameter.
            var id = dueKeyWrapper.IntKeys[0];

            var restRequest = new RestRequest("/api/VariantiProdottiGruppi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("chiaveRaccordo", string.Format(_anagraficaGruppiVariantiPortingService!.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(restRequest, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    // Each changed row is wrapped with its ID as the only integer key. The count
                    // is recorded before processing starts, and the list is returned.
                    var deletedItems = ChangeTrackingPortingService.GetChangededTable<TabAnagraficaGruppiVariantiChangeTracking>(tabellaDue, Core.FwkEnumeratori.CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = deletedItems.Count;
                    foreach (var deletedItem in deletedItems)
                    {
                        ExecuteAction(tabellaDue, deletedItem, new DueKeyWrapper { IntKeys = new int[] { deletedItem.ID } });
                    }
                    return deletedItems;
                case Core.FwkEnumeratori.CloudPortingType.AllTables:
                    var service = new TabAnagraficaGruppiVariantiPortingService(_optionManagerIdentifier);
                    // The query is null when no configured entry matches tabellaDue. Each id it
                    // yields is replayed with operation "U", the update code of SQL Server change
                    // tracking, and this branch returns null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    var allIds = service.GetAllId(query);
                    foreach (var id in allIds)
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }
            return null;
        }
    }
}
