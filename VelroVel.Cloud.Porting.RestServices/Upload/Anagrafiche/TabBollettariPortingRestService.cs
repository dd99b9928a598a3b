/*
 * Uploads rows of the local bollettari table to the cloud Sezionali REST endpoint as SezionaleDto
 * objects. ExecutePorting picks the rows to send, either those reported by change tracking or
 * every id returned by the configured full-table query, and passes each one to ExecuteAction.
 * ExecutePost, ExecutePut and ExecuteDelete build RestSharp JSON requests.
 * TabBollettariPortingService maps local rows to DTOs and stores the link between a local key and
 * its cloud id. ExecutePut switches to ExecutePost when no cloud id is found, either locally or
 * online.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Sezionale;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabBollettariPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Mapping and link-storage helper used by every request method; the constructor creates it
        /// from the same options the base class receives.
        /// </summary>
        private readonly TabBollettariPortingService _bollettarioPortingService;

        public TabBollettariPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
                                               OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _bollettarioPortingService = new TabBollettariPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new System.NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The online entity argument is null because nothing exists in the cloud yet, so the
            // DTO is built only from the local row the wrapper identifies.
            var sezionaleDtoSave = _bollettarioPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // Timeout is 2 * 60 * ParamTimeoutWrapper, which RestSharp reads in milliseconds; a
            // ParamTimeoutWrapper of 1000 gives 120000 ms. Every request in this class uses these
            // settings.
            var request = new RestRequest("/api/Sezionali", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(sezionaleDtoSave);

            var entitaCreata = SendRequest<SezionaleDto>(request, dueKeyWrapper);

            // The local link is stored only when the response carries an entity with an Id;
            // otherwise IdCloud is left as it was.
            if (entitaCreata != null)
            {
                if (entitaCreata.Id != null)
                {
                    dueKeyWrapper.IdCloud = entitaCreata.Id.Value;
                    _bollettarioPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Returns true whatever the response, so the return value does not show whether an id
            // was obtained.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Starts with the cloud id already stored locally for this key.
            var localId = _bollettarioPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (localId == null)
            {
                // With no local id, the cloud is searched by link key: ChiaveRaccordo formatted
                // with the first integer key, so IntKeys[0] = 42 fills the placeholder with 42.
                localId = RecuperaIdCloudOnline<SezionaleDto>(
                                                                dueKeyWrapper,
                                                                "Sezionali",
                                                                string.Format(_bollettarioPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                                                             );
                if (localId == null)
                {
                    // Nothing matches online either, so the record is created instead, and the
                    // POST path stores the new id.
                    return ExecutePost(dueKeyWrapper);
                }

                // Reached only when the id came from the online lookup, so the link is recorded
                // before the update goes on.
                _bollettarioPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Effettuo la chiamata GET
            var requestGet = new RestRequest($"/api/Sezionali/{localId}")
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud entity is fetched so FromDbToDtoUpdate receives it alongside the
            // local row.
            var centrocostoOnline = SendRequest<SezionaleDto>(requestGet, dueKeyWrapper);

            //Mapping dei dati
            var centrocostoPut = _bollettarioPortingService?.FromDbToDtoUpdate(dueKeyWrapper, centrocostoOnline);

            //Effettuo la chiamata PUT
            var requestPut = new RestRequest("/api/Sezionali", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The target id travels in the query string and the mapped DTO in the body; the PUT
            // response is discarded.
            requestPut.AddParameter("id", localId, ParameterType.QueryString);
            requestPut.AddJsonBody(centrocostoPut);

            SendRequest<SezionaleDto>(requestPut, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud record is addressed by its link key rather than its cloud id, so no id
            // lookup is needed; IntKeys must hold at least one element.
            var chiaveIdValue = dueKeyWrapper.IntKeys[0];

            var requestDelete = new RestRequest("/api/Sezionali", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 2 * 60 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

            requestDelete.AddParameter("chiaveRaccordo",
                                       string.Format(_bollettarioPortingService.ChiaveRaccordo,
                                                     chiaveIdValue), ParameterType.QueryString);

            SendRequest(requestDelete, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Fetches the changed rows and records their count, then dispatches each with
                    // a wrapper keyed on its ID and marked as change tracking.
                    var toUpdate = ChangeTrackingPortingService.GetChangededTable<TabBollettariChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = toUpdate.Count;
                    foreach (var entita in toUpdate)
                    {
                        ExecuteAction(tabellaDue,
                                      entita,
                                      new DueKeyWrapper
                                      {
                                          IntKeys = [entita.ID],
                                          CloudPortingType = Core.FwkEnumeratori.CloudPortingType.ChangeTracking
                                      });
                    }

                    return toUpdate;

                case CloudPortingType.AllTables:
                    var portingService = new TabBollettariPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // equals tabellaDue; GetAllId runs it.
                    var tableConfigQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                                                                                .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (var id in portingService.GetAllId(tableConfigQuery))
                    {
                        // Each id is sent with operation "U", the update code of SQL Server change
                        // tracking, so a full-table run treats every row as an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;

                default:
                    break;
            }

            // Only the change-tracking branch returns data; full-table and any other type give
            // null.
            return null;
        }
    }
}
