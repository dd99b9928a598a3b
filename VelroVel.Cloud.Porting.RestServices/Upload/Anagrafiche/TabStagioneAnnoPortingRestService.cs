/*
 * Uploads rows of the local StagioneAnno table, each keyed by a single string, to the remote
 * StagioniAnni REST endpoint. ExecutePorting gathers keys from change tracking or from a
 * configured full-table query and passes each one to the base class ExecuteAction. PUT resolves
 * the remote id in steps: it first uses the id stored locally, then searches the remote service by
 * code. It falls back to a fresh POST when neither step finds an id, or when the stored id no
 * longer returns a record. POST and PUT keep the local link to the cloud id current through the
 * local porting service, while DELETE addresses the remote record by a formatted link key.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.StagioneAnno;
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
    /// <summary>
    /// Porting in upload della Tabella StagioneAnno DUE sulla Tabella StagioneAnnoDto di Sync, eseguendo le chiamate sul Servizio REST remoto;
    /// </summary>
    [UsedImplicitly]
    public class TabStagioneAnnoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created in the constructor from the same option manager that is given to the base class;
        /// all DTO conversion and cloud id bookkeeping goes through it.
        /// </summary>
        private readonly TabStagioneAnnoPortingService _tabStagioneAnnoPortingService;

        public TabStagioneAnnoPortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabStagioneAnnoPortingService = new TabStagioneAnnoPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var allIdChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabStagioneAnnoChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // Records how many changes were found before any of them is processed.
                    ChangeTrackingTotaleModificheEntita = allIdChangeTracking.Count;

                    foreach (var idChangeTracking in allIdChangeTracking)
                        ExecuteAction(tabellaDue, idChangeTracking, new DueKeyWrapper()
                        {
                            StringKey = idChangeTracking?.Stagione_Anno
                        });

                    // Only the change tracking branch returns the list; the AllTables branch and
                    // any other porting type return null.
                    return allIdChangeTracking;

                case CloudPortingType.AllTables:

                    var _tabellaLocale = new TabStagioneAnnoPortingService(_optionManagerIdentifier);
                    // The query comes from the first AllTables entry whose TabellaDUE equals
                    // tabellaDue; each row is sent with a synthetic change record whose operation
                    // is "U".
                    foreach (var allId in _tabellaLocale.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query))
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, allId);

                    break;
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A new row has no remote copy, so null is passed where ExecutePut passes the fetched
            // record.
            var entityDto = _tabStagioneAnnoPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // RestSharp timeouts are in milliseconds: with a ParamTimeoutWrapper of 1000, this is
            // 2 * 60 * 1000 = 120000 ms.
            var request = new RestRequest("/api/StagioniAnni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(entityDto);

            var saveResult = SendRequest<StagioneAnnoDto>(request, dueKeyWrapper);

            // A missing result or id still counts as success; the local row simply keeps no cloud
            // id.
            if (saveResult == null) return true;

            if (!saveResult.Id.HasValue) return true;

            // The wrapper carries the new id into AggiornaIdCloudDue, which takes only the
            // wrapper.
            dueKeyWrapper.IdCloud = saveResult.Id.Value;
            _tabStagioneAnnoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var id = _tabStagioneAnnoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            #region Check presenza su Online

            if (id == null)
            {
                // Searches for a remote record whose Codice equals the string key, so a matching
                // remote record with no stored local link is updated rather than posted again.
                id = RecuperaIdCloudOnline<StagioneAnnoDto>(dueKeyWrapper, "StagioniAnni", "", $"Codice EqualTo ('{dueKeyWrapper.StringKey}')");

                if (id == null) return ExecutePost(dueKeyWrapper);

                // Reached only when the search returned an id; the wrapper is passed to
                // AggiornaIdCloudDue before the update continues with that id.
                _tabStagioneAnnoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            }

            #endregion

            var getRequest = new RestRequest($"/api/StagioniAnni/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };


            var result = SendRequest<StagioneAnnoDto>(getRequest, dueKeyWrapper);

            #region Recupereo modifiche su Cloud

            // A null answer for the stored id means the remote record could not be read, so the
            // local link is cleared and the row is created again by POST.
            if (result == null)
            {
                _tabStagioneAnnoPortingService?.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return ExecutePost(dueKeyWrapper);
            }

            #endregion

            // The fetched remote record is passed in, so the update DTO is built against the
            // current cloud copy.
            var entityDto = _tabStagioneAnnoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, result);

            var request = new RestRequest("/api/StagioniAnni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The id is sent as a query string parameter, and the path stays the plain collection
            // route.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddJsonBody(entityDto);

            SendRequest<StagioneAnnoDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the string key is used; a null wrapper yields a null key here instead of
            // throwing.
            var keyToConvert = dueKeyWrapper?.StringKey;

            var request = new RestRequest("/api/StagioniAnni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // ChiaveRaccordo serves as a composite format string with the key as argument {0}:
            // with "K{0}" and key "X1", the parameter is "KX1".
            request.AddParameter("chiaveRaccordo", string.Format($"{_tabStagioneAnnoPortingService?.ChiaveRaccordo}", keyToConvert), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
