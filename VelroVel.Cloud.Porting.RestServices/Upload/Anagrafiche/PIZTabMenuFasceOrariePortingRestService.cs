/*
 * Uploads restaurant menu time-slot rows from the local database to the cloud REST API under
 * /api/MenusRistorazioneFasceOrarie. ExecutePorting chooses which keys to process, either from
 * change-tracking rows or from a configured query over the whole table, and passes each one to the
 * inherited ExecuteAction. ExecutePost creates the cloud record and saves the returned cloud id
 * locally. ExecutePut finds that id (stored locally, else looked up online, else it falls back to
 * a POST), reads the current cloud record and sends a merged update. ExecuteDelete identifies the
 * record by link key alone, and all DTO mapping and local id bookkeeping go through the helper
 * held in the field.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneFasciaOraria;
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
    public class PIZTabMenuFasceOrariePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Local-side helper built from the same options: it maps a key to insert and update DTOs,
        /// reads and writes the stored cloud id, and supplies the ChiaveRaccordo format string used
        /// to match records online.
        /// </summary>
        private readonly PIZTabMenuFasceOrariePortingService _pizTabMenuFasceOrariePortingService;

        public PIZTabMenuFasceOrariePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabMenuFasceOrariePortingService = new PIZTabMenuFasceOrariePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackingList = ChangeTrackingPortingService.GetChangededTable<PIZTabMenuFasceOrarieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // Total of changed entities for this table, taken from the list size before
                    // any row is processed.
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;
                    // Each change row is keyed by its id alone, so a row with id 7 becomes IntKeys
                    // {7}, which ExecutePut and ExecuteDelete later read as IntKeys[0].
                    foreach (var item in changeTrackingList)
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper() { IntKeys = new int[] { item.id } });
                    // Only the ChangeTracking path returns the processed list; AllTables falls
                    // through to return null.
                    return changeTrackingList;

                case CloudPortingType.AllTables:

                    var onDemandPortingService = new PIZTabMenuFasceOrariePortingService(_optionManagerIdentifier);
                    // The query configured for this table is null when the options or TableConfig
                    // are absent, and GetAllId receives it as is.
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
            var body = _pizTabMenuFasceOrariePortingService.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/MenusRistorazioneFasceOrarie")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.POST,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(body);

            var response = SendRequest<MenuRistorazioneFasciaOrariaDto>(request, dueKeyWrapper);

            // The cloud id is saved only when the response carries one. A null response or Id
            // leaves the local row unlinked, yet the method still returns true.
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id;
                    _pizTabMenuFasceOrariePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The first choice is the cloud id already stored locally for this key.
            var idcloud = _pizTabMenuFasceOrariePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idcloud == null)
            {
                // If none is stored, the cloud is searched by link key, built by formatting
                // IntKeys[0] into ChiaveRaccordo, so a record uploaded earlier but never linked
                // locally can still be found.
                idcloud = RecuperaIdCloudOnline<MenuRistorazioneFasciaOrariaDto>(dueKeyWrapper, "MenusRistorazioneFasceOrarie", string.Format(_pizTabMenuFasceOrariePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                
                // If it is not found online either, the row is treated as new and created with a
                // POST, whose result becomes this method's result.
                if (idcloud == null)
                    return ExecutePost(dueKeyWrapper);
                else
                    _pizTabMenuFasceOrariePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var request = new RestRequest(string.Format("/api/MenusRistorazioneFasceOrarie/{0}", idcloud))
            {
                RequestFormat = DataFormat.Json,
                Method = Method.GET,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is read first so FromDbToDtoUpdate can combine it with
            // local data before the PUT.
            var item = SendRequest<MenuRistorazioneFasciaOrariaDto>(request, dueKeyWrapper);

            var body = _pizTabMenuFasceOrariePortingService.FromDbToDtoUpdate(dueKeyWrapper, item);

            request = new RestRequest(string.Format("/api/MenusRistorazioneFasceOrarie/{0}", idcloud))
            {
                RequestFormat = DataFormat.Json,
                Method = Method.PUT,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(body);
            // The PUT response is discarded, and the method returns true whatever it holds.
            SendRequest<MenuRistorazioneFasciaOrariaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/MenusRistorazioneFasceOrarie")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.DELETE,
                Timeout = 120000, //120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Deletion needs no cloud id: the link key from IntKeys[0] goes to the collection URL
            // as the chiaveRaccordo query parameter.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabMenuFasceOrariePortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
