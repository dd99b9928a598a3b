/*
 * Sends supplier order headers from the local DUE tables to the cloud REST API under
 * /api/OrdiniFornitori, one record per request. ExecutePorting either reads change-tracking rows
 * or takes every id returned by a configured query, and passes each one to ExecuteAction.
 * ExecutePost creates the remote order and saves the cloud id it returns. ExecutePut uses that
 * saved id in its URL and falls back to ExecutePost when no id is stored, while a duplicate
 * reported on POST becomes a PUT. Error codes from POST or PUT are handed to ManageErrorsSezionale
 * together with the record's Bollettario.
 */
using AutoMapper;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineCliente;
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
    public class TabTestateOrdiniClientePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Supplies the insert and update DTOs, the local record and the stored cloud id for each
        /// order key, and writes back new cloud ids.
        /// </summary>
        private readonly TabTestateOrdiniClientePortingService _tabTestateOrdiniClientePortingService;
        /// <summary>
        /// Used only as an argument to ManageErrorsSezionale when a POST or PUT returns an error
        /// code.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;

        /// <summary>
        /// Both services share the optionManagerIdentifier that is also handed to the base class.
        /// </summary>
        public TabTestateOrdiniClientePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,optionManagerIdentifier)
        {
            _tabTestateOrdiniClientePortingService = new TabTestateOrdiniClientePortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
            
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null DTO means the local order row could not be read for these keys.
            var orderDtoSave = _tabTestateOrdiniClientePortingService?.FromDbToDtoInsert(dueKeyWrapper);
            if (orderDtoSave == null)
            {
                // The skipped record is logged, cloud id -1 is stored for its keys, and false is
                // returned before any request is sent.
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "tabTestateOrdiniCliente"));
                _tabTestateOrdiniClientePortingService?.AggiornaIdCloudDue(new DueKeyWrapper() {IntKeys = dueKeyWrapper.IntKeys,IdCloud = -1});
                return false;
            }
            
            // Timeout is in milliseconds, so each request in this class waits up to 120 seconds.
            RestRequest request = new RestRequest("/api/OrdiniClienti",
                Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(orderDtoSave);
            var result = SendRequestForApiResponse<OrdineClienteDto>(request, dueKeyWrapper);
            // IndexUnique means the server already holds this order. Its returned id is stored
            // locally, then ExecutePut sends the current data. ExecutePut's result is not checked,
            // so this branch always returns true.
            if (result.result_code == "IndexUnique")
            {
                // Without a returned id the duplicate cannot be linked to the local row, so this
                // path throws rather than returning false.
                if (result?.data?.Id == null)
                {
                    throw new FwkException("IdRecordDuplicatoNonPresente",FwkUserMessage.IdRecordDuplicatoNonPresente);
                }
                dueKeyWrapper.IdCloud = result?.data?.Id;
                _tabTestateOrdiniClientePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                ExecutePut(dueKeyWrapper);
                return true;
            }
            
            // Any other non-empty result code is treated as an error. The local record is reread
            // only to pass its Bollettario on, and ManageErrorsSezionale's result becomes the
            // return value.
            if (!string.IsNullOrEmpty(result?.result_code))
            {
                var recordProcessed = _tabTestateOrdiniClientePortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(result.result_code,result.error_message, recordProcessed?.Bollettario,
                    _tabBollettariPortingService);
            }

            // On success the cloud id is stored only if the response carries one; true is returned
            // either way.
            if (result?.data?.Id != null)
            {
                dueKeyWrapper.IdCloud = result?.data?.Id;
                _tabTestateOrdiniClientePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A null cloud id means the order was never linked to a remote record, so the update
            // is turned into a create.
            var idCloud = _tabTestateOrdiniClientePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // Unlike the POST path, a missing record here is only logged and no -1 id is written.
            var orderDtoSave = _tabTestateOrdiniClientePortingService.FromDbToDtoUpdate(dueKeyWrapper);
            if (orderDtoSave == null)
            {
                WriteDoubleLogInfo(
                    FwkUserMessage.PortingModificaScartata + " " +
                    string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0],
                        "tabTestateOrdiniCliente"));
                return false;
            }
            // The stored cloud id forms the last URL segment, e.g. id 15 gives
            // /api/OrdiniFornitori/15.
            RestRequest request = new RestRequest(string.Format("/api/OrdiniClienti/{0}", idCloud),
                Method.PUT)
                { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(orderDtoSave);
            var result = SendRequestForApiResponse<OrdineClienteDto>(request, dueKeyWrapper);
            // An empty code counts as success, and nothing is written back because the cloud id is
            // already stored.
            if (!string.IsNullOrEmpty(result?.result_code))
            {
                var recordProcessed = _tabTestateOrdiniClientePortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(result.result_code, result.error_message,recordProcessed?.Bollettario,
                    _tabBollettariPortingService);
            }
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The remote record is found by the link key built from the first local key, not by
            // the stored cloud id.
            var id = dueKeyWrapper.IntKeys[0];
            RestRequest request = new RestRequest("/api/OrdiniClienti",
                Method.DELETE)
                { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            // string.Format puts id in place of {0} in the ChiaveRaccordo pattern, and the result
            // goes out as the chiaveRaccordo query parameter.
            request.AddParameter("chiaveRaccordo",string.Format( _tabTestateOrdiniClientePortingService.ChiaveRaccordo,id), ParameterType.QueryString);
            // The response is not examined here, so the method reports no outcome to its caller.
            SendRequest(request,dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue,CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                /*Porting CDC da DUE => CLOUD*/
                case CloudPortingType.ChangeTracking:
                    // Each changed row becomes a wrapper whose only int key is IdOrdine, which the
                    // methods above read as IntKeys[0].
                    List<TabTestateOrdiniClienteChangeTracking> changedEntities =
                        ChangeTrackingPortingService.GetChangededTable<TabTestateOrdiniClienteChangeTracking>(
                            tabellaDue, CloudPortingType.ChangeTracking);
                    // The base-class counter is set to the number of changed rows before any of
                    // them is sent.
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

                    // Only this case returns data, namely the processed rows; AllTables and any
                    // other type fall through to return null.
                    return changedEntities;
                /*Porting Integrale da DUE => Cloud*/
                case CloudPortingType.AllTables:
                    // For full porting, the query configured for this DUE table supplies the ids
                    // to send.
                    var tabTestateOrdiniClientePortingService = new TabTestateOrdiniClientePortingService(_optionManagerIdentifier);
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x =>
                    {
                        return x.TabellaDUE == tabellaDue;
                    }).Query;
                    // The cast exposes GetAllId from the generic base service. Each id then goes
                    // through ExecuteAction as a change marked U, the change-tracking code for an
                    // update.
                    foreach (var id in ((BaseUploadPortingService<OrdineClienteDtoSave, OrdineClienteDtoSave,
                        OrdineClienteDto>)tabTestateOrdiniClientePortingService).GetAllId(query))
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
