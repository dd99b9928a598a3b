/*
 * Pushes rows of a local table to the cloud endpoint /api/VariantiProdotti by create, update and
 * delete calls built with RestSharp. TabAnagraficaVariantiPortingService builds the DTOs and keeps
 * the cloud id stored against each local key. When no id is stored, ExecutePut first searches the
 * cloud by the row's code before falling back to ExecutePost. ExecutePorting walks either the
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
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabAnagraficaVariantiPortingRestService : PortingUploadRestService
    {
        private readonly TabAnagraficaVariantiPortingService _anagraficaVariantiPortingService = default!;
        public TabAnagraficaVariantiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _anagraficaVariantiPortingService = new TabAnagraficaVariantiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Serializes the insert DTO as the JSON body and posts it. When the reply carries an Id,
        /// that id is put into the wrapper and stored locally, so the next ExecutePut finds it. The
        /// method returns true whether or not a reply came back.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var model = _anagraficaVariantiPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // Timeout is in milliseconds, so the call waits up to 120 seconds.
            var restRequest = new RestRequest("/api/VariantiProdotti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddJsonBody(model);

            var response = SendRequest<VarianteProdottoDto>(restRequest, dueKeyWrapper);
            if (response != null)
            {
                if (response.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = response.Id;
                    _anagraficaVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves the cloud id in up to three steps: the stored id, then a remote search by code,
        /// then a fresh POST when both fail. The update DTO is built from the local row together
        /// with the record fetched from the cloud.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _anagraficaVariantiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                var codice = _anagraficaVariantiPortingService?.GetCodiceFromChiaveTabellaDue(dueKeyWrapper);
                if (!string.IsNullOrEmpty(codice))
                {
                    // The code is wrapped in a filter expression, so code V01 gives Codice EqualTo
                    // ('V01'). An empty or null code skips the search and leads straight to
                    // ExecutePost.
                    idCloud = RecuperaIdCloudOnline<VarianteProdottoDto>(dueKeyWrapper, "VariantiProdotti", "", "Codice EqualTo ('" + codice + "')");
                }
                if (idCloud == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                // Reached only when the search returned an id; AggiornaIdCloudDue is called with
                // the same wrapper before the GET.
                _anagraficaVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var restRequest = new RestRequest($"/api/VariantiProdotti/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var response = SendRequest<VarianteProdottoDto>(restRequest, dueKeyWrapper);
            // A stored id whose cloud record is gone is cleared and the variant is created again.
            if (response == null)
            {
                _anagraficaVariantiPortingService?.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return ExecutePost(dueKeyWrapper);
            }

            var model = _anagraficaVariantiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, response);

            restRequest = new RestRequest("/api/VariantiProdotti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The PUT sends the id as a query parameter (id 42 gives /api/VariantiProdotti?id=42),
            // unlike the GET above, which puts it in the path.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddJsonBody(model);

            SendRequest<VarianteProdottoDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used. It is formatted into the ChiaveRaccordo template
            // and sent as the chiaveRaccordo query parameter.
            var id = dueKeyWrapper.IntKeys[0];

            var restRequest = new RestRequest("/api/VariantiProdotti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("chiaveRaccordo", string.Format(_anagraficaVariantiPortingService!.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(restRequest, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    // Each changed row becomes a wrapper whose single integer key is the row's ID.
                    // The count is stored before the loop, and the list is returned to the caller.
                    var deletedItems = ChangeTrackingPortingService.GetChangededTable<TabAnagraficaVariantiChangeTracking>(tabellaDue, Core.FwkEnumeratori.CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = deletedItems.Count;
                    foreach (var deletedItem in deletedItems)
                    {
                        ExecuteAction(tabellaDue, deletedItem, new DueKeyWrapper { IntKeys = new int[] { deletedItem.ID } });
                    }
                    return deletedItems;
                case Core.FwkEnumeratori.CloudPortingType.AllTables:
                    var service = new TabAnagraficaVariantiPortingService(_optionManagerIdentifier);
                    // The query is null when no configured entry matches tabellaDue. Every id it
                    // yields is sent through ExecuteAction as operation "U", the update code of
                    // SQL Server change tracking, and this branch returns null.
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
