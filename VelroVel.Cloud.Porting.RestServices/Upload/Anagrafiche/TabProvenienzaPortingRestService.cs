/*
 * Uploads rows of the provenienza table to the cloud endpoint /api/FontiProvenienze, each row
 * keyed by a single integer id. ExecutePorting gathers rows either from change tracking or from
 * every id returned by a configured query, and passes each to the inherited ExecuteAction.
 * ExecutePost, ExecutePut and ExecuteDelete build RestSharp JSON requests with a 120-second
 * timeout and send them through the inherited SendRequest. TabProvenienzaPortingService maps local
 * rows to cloud ids and builds the DTOs. ExecutePut falls back to ExecutePost when no cloud record
 * is found.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.FonteProvenienza;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabProvenienzaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Used by the Post, Put and Delete methods; the AllTables branch of ExecutePorting creates
        /// its own instance instead.
        /// </summary>
        private readonly TabProvenienzaPortingService _tabProvenienzaPortingService;

        public TabProvenienzaPortingRestService(
            Init.InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabProvenienzaPortingService = new TabProvenienzaPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    var items = ChangeTrackingPortingService
                        .GetChangededTable<Services.ChangeTracking.TabProvenienzaChangeTracking>(tabellaDue, Core.FwkEnumeratori.CloudPortingType.ChangeTracking);

                    // The count of change-tracked rows is stored in
                    // ChangeTrackingTotaleModificheEntita before any row is sent.
                    ChangeTrackingTotaleModificheEntita = items.Count;

                    foreach (var item in items)
                    {
                        // Only IntKeys[0] is set, carrying idProvenienza; ExecutePut and
                        // ExecuteDelete read just this slot.
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper
                        {
                            IntKeys = new int[] { item.idProvenienza }
                        });
                    }

                    // Only this branch returns the rows; AllTables and any other porting type fall
                    // through to return null.
                    return items;

                case Core.FwkEnumeratori.CloudPortingType.AllTables:

                    var portingService = new TabProvenienzaPortingService(_optionManagerIdentifier);
                    // Null when the table config or a matching TabellaDUE entry is missing, and
                    // the null query is still passed to GetAllId.
                    var tableNameQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    foreach (var id in portingService.GetAllId(tableNameQuery))
                    {
                        // Every id is sent as an update operation ("U"), with no other
                        // change-tracking data.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        },
                        id);
                    }
                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var provenienzaSave = _tabProvenienzaPortingService.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest restRequest = new RestRequest("/api/FontiProvenienze", Method.POST);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;
            restRequest.AddBody(provenienzaSave);

            // When the response carries an id, it is written into the wrapper and stored locally;
            // the method returns true whether or not a DTO came back.
            var provenienzaDto = SendRequest<FonteProvenienzaDto>(restRequest, dueKeyWrapper);

            if (provenienzaDto != null)
            {
                if (provenienzaDto.Id != null)
                {
                    dueKeyWrapper.IdCloud = provenienzaDto.Id.Value;
                    _tabProvenienzaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A cloud id stored locally is used as is. Only when none exists is the cloud
            // searched, by the chiave raccordo built from idProvenienza, with a null filter.
            long? idCloud = _tabProvenienzaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                idCloud = RecuperaIdCloudOnline<FonteProvenienzaDto>(dueKeyWrapper, "FontiProvenienze",
                    string.Format(_tabProvenienzaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]), null);

                if (idCloud == null)
                {
                    // No cloud record matches this id, so the update becomes an insert.
                    return ExecutePost(dueKeyWrapper);
                }

            // Reached only after an online hit; when a local id was found at the first step, this
            // call is skipped.
            _tabProvenienzaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud record is fetched first because FromDbToDtoUpdate builds the PUT
            // body from both the wrapper and this DTO.
            RestRequest restRequest = new RestRequest($"/api/FontiProvenienze/{idCloud}", Method.GET);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;
            var provenienzaDto = SendRequest<FonteProvenienzaDto>(restRequest, dueKeyWrapper);

            var provenienzaSave = _tabProvenienzaPortingService.FromDbToDtoUpdate(dueKeyWrapper, provenienzaDto);

            restRequest = new RestRequest("/api/FontiProvenienze", Method.PUT);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;
            // The target id is sent as the id query parameter; the PUT response is discarded and
            // true is returned.
            restRequest.AddParameter("id", $"{idCloud}", ParameterType.QueryString);
            restRequest.AddBody(provenienzaSave);
            SendRequest<FonteProvenienzaDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int id = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest($"/api/FontiProvenienze", Method.DELETE);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;

            // The record is located by chiaveRaccordo, built by filling the service's
            // ChiaveRaccordo format with the integer id, not by cloud id.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabProvenienzaPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
