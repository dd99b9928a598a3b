/*
 * Uploads rows of the local sub-family table, each identified by a pair of integer keys, to the
 * remote Reparti REST endpoint. ExecutePorting gathers the keys to process, either from change
 * tracking or from a configured query over the whole table, and hands each one to ExecuteAction in
 * the base class. POST creates the remote record and writes the returned cloud id back through the
 * local porting service. PUT reads the current remote record by the stored id before sending the
 * update, and DELETE addresses the remote record by a formatted link key rather than by id.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using JetBrains.Annotations;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    [UsedImplicitly]
    public class TabSottoFamigliePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once per instance in the constructor; every DTO conversion and cloud id lookup
        /// below goes through it.
        /// </summary>
        private readonly TabSottoFamigliePortingService _tabSottoFamigliePortingService;

        public TabSottoFamigliePortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabSottoFamigliePortingService = new TabSottoFamigliePortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The second argument is null because no remote copy exists yet; ExecutePut passes the
            // fetched remote record in this position instead.
            var entityDto = _tabSottoFamigliePortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // RestSharp timeouts are in milliseconds, so a ParamTimeoutWrapper of 1000 gives 2 *
            // 60 * 1000 = 120000 ms, two minutes; every request in this class uses the same
            // formula.
            var request = new RestRequest("/api/Reparti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddBody(entityDto);

            var saveResult = SendRequest<RepartoDto>(request, dueKeyWrapper);

            // Returns true even when no result or id comes back, so the caller sees success but no
            // cloud id is stored locally.
            if (saveResult == null) return true;

            if (!saveResult.Id.HasValue) return true;

            // The new remote id is set on the wrapper first because AggiornaIdCloudDue receives
            // only the wrapper.
            dueKeyWrapper.IdCloud = saveResult.Id.Value;
            _tabSottoFamigliePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var id = _tabSottoFamigliePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // With no stored cloud id the row is treated as new and created instead of updated.
            if (id == null) return ExecutePost(dueKeyWrapper);

            var getRequest = new RestRequest($"/api/Reparti/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current remote record is passed to FromDbToDtoUpdate, so the update DTO is built
            // from both the local row and the cloud copy.
            var result = SendRequest<RepartoDto>(getRequest, dueKeyWrapper);

            var entityDto = _tabSottoFamigliePortingService?.FromDbToDtoUpdate(dueKeyWrapper, result);

            var request = new RestRequest("/api/Reparti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The id is sent as a query string parameter while the path stays the plain
            // /api/Reparti route.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddBody(entityDto);

            SendRequest<RepartoDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Needs at least two integer keys; with fewer, the indexer throws before any request
            // is built.
            var keyToConvert1 = dueKeyWrapper.IntKeys[0];
            var keyToConvert2 = dueKeyWrapper.IntKeys[1];

            var request = new RestRequest("/api/Reparti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // ChiaveRaccordo serves as a composite format string: with "{0}-{1}" and keys 3 and 7,
            // the parameter becomes "3-7".
            request.AddParameter("chiaveRaccordo", string.Format($"{_tabSottoFamigliePortingService?.ChiaveRaccordo}", keyToConvert1, keyToConvert2), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var allIdChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabSottoFamiglieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // Set before the loop, so the total is already known while the individual
                    // actions run.
                    ChangeTrackingTotaleModificheEntita = allIdChangeTracking.Count;

                    foreach (var idChangeTracking in allIdChangeTracking)
                        ExecuteAction(tabellaDue, idChangeTracking, new DueKeyWrapper
                        {
                            IntKeys = new[]
                            {
                                idChangeTracking.IdFamiglia, idChangeTracking.IdSottoFamiglia
                            }
                        });

                    // Only this branch returns the processed list; AllTables and any other porting
                    // type return null.
                    return allIdChangeTracking;
                case CloudPortingType.AllTables:
                    var _tabellaLocale = new TabSottoFamigliePortingService(_optionManagerIdentifier);
                    // The query comes from the first AllTables entry whose TabellaDUE matches;
                    // each row is passed with a synthetic change record whose operation is "U".
                    foreach (var allIdCommesse in _tabellaLocale.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query))
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, allIdCommesse);

                    break;
            }
            return null;
        }
    }
}
