/*
 * Uploads rows of the progressivi table to the cloud endpoint /api/Progressivi. ExecutePorting
 * gathers rows in one of two ways: changed rows from change tracking, or every id returned by a
 * configured query. It hands each row to the inherited ExecuteAction, with a wrapper keyed by
 * year, causale and prefisso. ExecutePost, ExecutePut and ExecuteDelete build RestSharp JSON
 * requests with a 120-second timeout and send them through the inherited SendRequest. Local
 * cloud-id lookups, DTO building and id storage go through the TabProgressiviPortingService field,
 * and ExecutePut turns into ExecutePost whenever no cloud record is found.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Progressivo;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using Newtonsoft.Json;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabProgressiviPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Used by the Post, Put and Delete methods; the AllTables branch of ExecutePorting creates
        /// its own instance instead.
        /// </summary>
        private readonly TabProgressiviPortingService _tabProgressiviPortingService;

        public TabProgressiviPortingRestService(
            Init.InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabProgressiviPortingService = new TabProgressiviPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    // The count of change-tracked rows is stored in
                    // ChangeTrackingTotaleModificheEntita before any row is sent.
                    var items = ChangeTrackingPortingService
                        .GetChangededTable<Services.ChangeTracking.TabProgressiviChangeTracking>(tabellaDue, Core.FwkEnumeratori.CloudPortingType.ChangeTracking);

                    ChangeTrackingTotaleModificheEntita = items.Count;

                    foreach (var item in items)
                    {
                        // Three-part key: IntKeys[0] holds the year, StringKey the causale and
                        // StringSecondKey the prefisso; ExecutePut and ExecuteDelete read these
                        // same slots.
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper
                        {
                            IntKeys = new int[] { item.AnnoProgressivo },
                            StringKey = item.Causale,
                            StringSecondKey = item.Prefisso
                        });
                    }

                    // Only this branch returns the rows; AllTables and any other porting type fall
                    // through to return null.
                    return items;

                case Core.FwkEnumeratori.CloudPortingType.AllTables:

                    var portingService = new TabProgressiviPortingService(_optionManagerIdentifier);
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
            var progressivoSave = _tabProgressiviPortingService.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest restRequest = new RestRequest("/api/Progressivi", Method.POST);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;
            restRequest.AddBody(progressivoSave);
            // When the response carries an id, it is written into the wrapper and stored locally;
            // the method returns true whether or not a DTO came back.
            var progressivoDto = SendRequest<ProgressivoDto>(restRequest, dueKeyWrapper);

            if (progressivoDto != null)
            {
                if (progressivoDto.Id != null)
                {
                    dueKeyWrapper.IdCloud = progressivoDto.Id.Value;
                    _tabProgressiviPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The id is resolved in stages: local mapping first, then an online search by key,
            // then a second online search whose result overrides the local id.
            long? idCloud = _tabProgressiviPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                // For year 7, causale A and prefisso B, the filter reads CampoNumerico1 EqualTo
                // ('7') And CampoStringa1 EqualTo ('A') And CampoStringa2 EqualTo ('B').
                idCloud = RecuperaIdCloudOnline<ProgressivoDto>(dueKeyWrapper, "Progressivi", "", $"CampoNumerico1 EqualTo ('{dueKeyWrapper.IntKeys[0]}') " +
                    "And CampoStringa1 EqualTo ('" + $"{dueKeyWrapper.StringKey}" + "') And CampoStringa2 EqualTo ('" + $"{dueKeyWrapper.StringSecondKey}" + "') ");

                if (idCloud == null)
                {
                    // No cloud record matches this key, so the update becomes an insert.
                    return ExecutePost(dueKeyWrapper);
                }

                _tabProgressiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // This search runs even when a local id was found, so the local mapping is checked
            // against the cloud on every update.
            long? idOnline = RecuperaIdCloudOnline<ProgressivoDto>(dueKeyWrapper, "Progressivi", "", $"CampoNumerico1 EqualTo ('{dueKeyWrapper.IntKeys[0]}') " +
                "And CampoStringa1 EqualTo ('" + $"{dueKeyWrapper.StringKey}" + "') And CampoStringa2 EqualTo ('" + $"{dueKeyWrapper.StringSecondKey}" + "') ");

            // Traced cases: local 10 and online 12 uses 12 without storing it; local 10 and online
            // null falls back to ExecutePost; local 10 and online 10 calls AggiornaIdCloudDue and
            // then updates record 10.
            if (idOnline != null && idCloud != idOnline)
            {
                idCloud = idOnline;
            }
            else
            {
                if (idOnline == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                _tabProgressiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud record is fetched first because FromDbToDtoUpdate builds the PUT
            // body from both the wrapper and this DTO.
            RestRequest restRequest = new RestRequest($"/api/Progressivi/{idCloud}", Method.GET);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;
            var progressivoDto = SendRequest<ProgressivoDto>(restRequest, dueKeyWrapper);

            var progressivoSave = _tabProgressiviPortingService.FromDbToDtoUpdate(dueKeyWrapper, progressivoDto);

            restRequest = new RestRequest("/api/Progressivi", Method.PUT);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;
            // The target id is sent as the id query parameter; the PUT response is discarded and
            // true is returned.
            restRequest.AddParameter("id", $"{idCloud}", ParameterType.QueryString);
            restRequest.AddBody(progressivoSave);
            SendRequest<ProgressivoDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int anno = dueKeyWrapper.IntKeys[0];
            string causale = dueKeyWrapper.StringKey;
            string prefisso = dueKeyWrapper.StringSecondKey;

            RestRequest restRequest = new RestRequest($"/api/Progressivi", Method.DELETE);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.Timeout = 120000;
            restRequest.JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default;

            // The record is located by chiaveRaccordo, not by cloud id. It is built by filling the
            // service's ChiaveRaccordo format with year, causale and prefisso, in that order.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabProgressiviPortingService.ChiaveRaccordo, anno, causale, prefisso), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
