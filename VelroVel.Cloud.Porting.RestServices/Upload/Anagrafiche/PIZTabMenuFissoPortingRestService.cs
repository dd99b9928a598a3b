/*
 * Sends fixed-price menu rows from the local database to the cloud endpoint
 * /api/MenusRistorazione/MenusAPrezzoFisso. ExecutePorting gathers keys either from
 * change-tracking rows, keyed by idMenuFisso, or from a table-wide configured query, and runs each
 * through the inherited ExecuteAction. Creating posts an insert DTO and links the returned cloud
 * id back to the local row. Updating resolves the cloud id locally, then online, and falls back to
 * creating; it then merges the fetched cloud record with local data and PUTs it. Deleting
 * addresses the record by its formatted link key, and all mapping and id storage go through one
 * field-held helper.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base.Rest;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabMenuFissoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Helper bound to the same options that produces MenuRistorazioneDto bodies, reads and
        /// updates the stored cloud id, and exposes the ChiaveRaccordo format used for online
        /// matching.
        /// </summary>
        private readonly PIZTabMenuFissoPortingService _pizTabMenuFissoPortingService;

        public PIZTabMenuFissoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabMenuFissoPortingService = new PIZTabMenuFissoPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackingList = ChangeTrackingPortingService.GetChangededTable<PIZTabMenuFissoChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The count of changed entities is taken from the list size before the loop
                    // runs.
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;
                    // Only idMenuFisso forms the key; for example, idMenuFisso 12 gives IntKeys
                    // {12}, later read as IntKeys[0].
                    foreach (var item in changeTrackingList)
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper() { IntKeys = new int[] { item.idMenuFisso } });
                    // The change list is returned here, while the AllTables branch ends with null.
                    return changeTrackingList;

                case CloudPortingType.AllTables:

                    var onDemandPortingService = new PIZTabMenuFissoPortingService(_optionManagerIdentifier);
                    // The configured query for this table is null if the options or TableConfig
                    // are missing, and it is passed on unchanged.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var dueKeys = onDemandPortingService.GetAllId(query);

                    foreach (var dueKey in dueKeys)
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKey);
                    break;
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var body = _pizTabMenuFissoPortingService.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/MenusRistorazione/MenusAPrezzoFisso")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.POST,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(body);

            var response = SendRequest<MenuRistorazioneDto>(request, dueKeyWrapper);

            // The local row is linked only when the server returns a non-null Id; otherwise
            // nothing is stored, but true is still returned.
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id;
                    _pizTabMenuFissoPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The locally stored cloud id is tried before any network lookup.
            var idcloud = _pizTabMenuFissoPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idcloud == null)
            {
                // The online lookup matches on ChiaveRaccordo filled with IntKeys[0], which
                // recovers a cloud record whose id was never saved locally.
                idcloud = RecuperaIdCloudOnline<MenuRistorazioneDto>(dueKeyWrapper, "MenusRistorazione/MenusAPrezzoFisso", string.Format(_pizTabMenuFissoPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                // With no match anywhere, the update becomes a create, and ExecutePost's result is
                // returned.
                if (idcloud == null)
                    return ExecutePost(dueKeyWrapper);
                else
                    _pizTabMenuFissoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var request = new RestRequest(string.Format("/api/MenusRistorazione/MenusAPrezzoFisso/{0}", idcloud))
            {
                RequestFormat = DataFormat.Json,
                Method = Method.GET,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The existing cloud record is fetched so FromDbToDtoUpdate can merge it with the
            // local row.
            var item = SendRequest<MenuRistorazioneDto>(request, dueKeyWrapper);

            var body = _pizTabMenuFissoPortingService.FromDbToDtoUpdate(dueKeyWrapper, item);

            request = new RestRequest(string.Format("/api/MenusRistorazione/MenusAPrezzoFisso/{0}", idcloud))
            {
                RequestFormat = DataFormat.Json,
                Method = Method.PUT,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(body);
            // The response of the PUT is not used, and true is returned regardless.
            SendRequest<MenuRistorazioneDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/MenusRistorazione/MenusAPrezzoFisso")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.DELETE,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // No cloud id is resolved for deletion; the formatted link key alone is sent as the
            // chiaveRaccordo query parameter.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabMenuFissoPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
