/*
 * Sends customer order headers from the local DUE tables to the cloud REST API under
 * /api/OrdiniClienti, one record per request. ExecutePorting works in two modes: it takes either
 * change-tracking rows or every id from a configured query, and wraps each in a key object for
 * ExecuteAction. ExecutePost creates the remote order and records the returned cloud id.
 * ExecutePut finds that id to address its request and calls ExecutePost when none is stored, while
 * a duplicate reported on POST is resent as a PUT. On POST or PUT errors, the local record's
 * Bollettario is passed to ManageErrorsSezionale with the code and message.
 */
using AutoMapper;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitore;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabTestateOrdiniFornitorePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads order rows, builds the DTOs for insert and update, and keeps the link between each
        /// order key and its cloud id.
        /// </summary>
        private readonly TabTestateOrdiniFornitorePortingService _tabTestateOrdiniFornitorePortingService;
        /// <summary>
        /// Needed only for ManageErrorsSezionale calls after an error code from the API.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;

        /// <summary>
        /// Both services are created from the same optionManagerIdentifier that the base
        /// constructor receives.
        /// </summary>
        public TabTestateOrdiniFornitorePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,optionManagerIdentifier)
        {
            _tabTestateOrdiniFornitorePortingService = new TabTestateOrdiniFornitorePortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
            
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Null here means no local order row matches the wrapper's keys.
            var orderDtoSave = _tabTestateOrdiniFornitorePortingService?.FromDbToDtoInsert(dueKeyWrapper);
            if (orderDtoSave == null)
            {
                // The missing record is logged, -1 is saved as its cloud id so the keys are
                // marked, and false is returned without contacting the API.
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "tabTestateOrdiniFornitore"));
                _tabTestateOrdiniFornitorePortingService?.AggiornaIdCloudDue(new DueKeyWrapper() {IntKeys = dueKeyWrapper.IntKeys,IdCloud = -1});
                return false;
            }
            
            // RestSharp timeouts are in milliseconds, so this request waits up to 120 seconds.
            RestRequest request = new RestRequest("/api/OrdiniFornitori",
                Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(orderDtoSave);
            var result = SendRequestForApiResponse<OrdineFornitoreDto>(request, dueKeyWrapper);
            // IndexUnique signals that the order already exists remotely. The id the server
            // returns is adopted, then ExecutePut pushes the current values. The PUT outcome is
            // ignored and true is returned.
            if (result.result_code == "IndexUnique")
            {
                // A duplicate without an id cannot be linked to the local row, so an exception is
                // thrown instead.
                if (result?.data?.Id == null)
                {
                    throw new FwkException("IdRecordDuplicatoNonPresente",FwkUserMessage.IdRecordDuplicatoNonPresente);
                }
                dueKeyWrapper.IdCloud = result?.data?.Id;
                _tabTestateOrdiniFornitorePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                ExecutePut(dueKeyWrapper);
                return true;
            }

            // Any other non-empty code is an error. The record is reread for its Bollettario, and
            // ManageErrorsSezionale decides the return value.
            if (!string.IsNullOrEmpty(result?.result_code))
            {
                var recordProcessed = _tabTestateOrdiniFornitorePortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(result.result_code, result.error_message, recordProcessed?.Bollettario,
                    _tabBollettariPortingService);
            }

            // The new cloud id is saved only when the response includes one; success is reported
            // in both cases.
            if (result?.data?.Id != null)
            {
                dueKeyWrapper.IdCloud = result?.data?.Id;
                _tabTestateOrdiniFornitorePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Without a stored cloud id there is nothing to update remotely, so the order is
            // created instead.
            var idCloud = _tabTestateOrdiniFornitorePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // A missing record is logged and false returned; unlike ExecutePost, no -1 is saved.
            var orderDtoSave = _tabTestateOrdiniFornitorePortingService.FromDbToDtoUpdate(dueKeyWrapper);
            if (orderDtoSave == null)
            {
                WriteDoubleLogInfo(
                    FwkUserMessage.PortingModificaScartata + " " +
                    string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0],
                        "tabTestateOrdiniFornitore"));
                return false;
            }
            // The cloud id goes in the path, e.g. id 7 gives /api/OrdiniFornitori/7.
            RestRequest request = new RestRequest(string.Format("/api/OrdiniFornitori/{0}", idCloud),
                Method.PUT)
                { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(orderDtoSave);
            var result = SendRequestForApiResponse<OrdineFornitoreDto>(request, dueKeyWrapper);
            // Only a non-empty result code is handled as an error; otherwise true is returned with
            // no local write.
            if (!string.IsNullOrEmpty(result?.result_code))
            {
                var recordProcessed = _tabTestateOrdiniFornitorePortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(result.result_code, result.error_message, recordProcessed?.Bollettario,
                    _tabBollettariPortingService);
            }
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion uses the first local key inside the link key rather than the stored cloud
            // id.
            var id = dueKeyWrapper.IntKeys[0];
            RestRequest request = new RestRequest("/api/OrdiniFornitori",
                Method.DELETE)
                { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            // The ChiaveRaccordo pattern gets id substituted for {0}, and the result is sent as
            // the chiaveRaccordo query parameter.
            request.AddParameter("chiaveRaccordo",string.Format( _tabTestateOrdiniFornitorePortingService.ChiaveRaccordo,id), ParameterType.QueryString);
            // Nothing is read from the response, and the method returns no status.
            SendRequest(request,dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue,CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                /*Porting CDC da DUE => CLOUD*/
                case CloudPortingType.ChangeTracking:
                    // Each changed row is wrapped with IdOrdine as its single int key, which the
                    // methods above read as IntKeys[0].
                    List<TabTestateOrdiniFornitoreChangeTracking> changedEntities =
                        ChangeTrackingPortingService.GetChangededTable<TabTestateOrdiniFornitoreChangeTracking>(
                            tabellaDue, CloudPortingType.ChangeTracking);
                    // The changed-row count is stored on the base class before processing starts.
                    ChangeTrackingTotaleModificheEntita = changedEntities.Count;
                    foreach (var changedEntity in changedEntities)
                    {
                        ExecuteAction(tabellaDue,changedEntity, new DueKeyWrapper()
                        {
                            IntKeys = new[]
                                { changedEntity.IdOrdine},

                            CloudPortingType = CloudPortingType.ChangeTracking
                        });
                    }

                    // This case returns the processed rows; the AllTables case and unknown types
                    // return null.
                    return changedEntities;
                /*Porting Integrale da DUE => Cloud*/
                case CloudPortingType.AllTables:
                    // For full porting, the ids come from the query configured for this DUE table.
                    var tabTestateOrdiniFornitorePortingService = new TabTestateOrdiniFornitorePortingService(_optionManagerIdentifier);
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x =>
                    {
                        return x.TabellaDUE == tabellaDue;
                    }).Query;
                    // The cast reaches GetAllId on the generic base service. Every id is then
                    // dispatched as a change with SYS_CHANGE_OPERATION U, the change-tracking code
                    // for an update.
                    foreach (var id in ((BaseUploadPortingService<OrdineFornitoreDtoSave, OrdineFornitoreDtoSave,
                        OrdineFornitoreDto>)tabTestateOrdiniFornitorePortingService).GetAllId(query))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U",
                        }, id);
                    }
                    break;
            }

            return null;
        }
    }
}
