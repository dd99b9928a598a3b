/*
 * Sends receipt-detail rows from the local database to the cloud REST API. Each row goes to either
 * the ScontriniDettagli or the PrecontiDettagli endpoints, depending on what IsScontrino returns
 * for its first integer key. Insert, update and delete call one another: a put with no stored
 * cloud id falls back to a post, a post rejected as IndexUnique adopts the existing cloud id and
 * re-runs the put, and a put answered NotFound searches the record by ChiaveRaccordo. ManageErrors
 * handles header conflicts by pushing the header through TabTestateScontriniPortingRestService,
 * using the wrapper's Livello as a shared depth counter. Cloud ids returned by the API are written
 * back to the local row, and -1 marks a discarded row.
 */
using System;
using System.Linq;
using RestSharp;

using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using static Newtonsoft.Json.JsonConvert;
using VelroVel.Cloud.Core.Dto.Base;
using Newtonsoft.Json;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Overrides the upload entry points of PortingUploadRestService for detail rows, adding
    /// private recovery helpers for errors and stale ids.
    /// </summary>
    public class TabDettaglioScontriniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Local data access: builds DTOs from detail rows, reads and writes stored cloud ids, and
        /// tells scontrino rows from preconto rows.
        /// </summary>
        private readonly TabDettaglioScontriniPortingService _tabDettaglioScontriniPortingService;
        /// <summary>
        /// Used only by ManageErrors, to push a header that the cloud rejected as missing before
        /// the detail is retried.
        /// </summary>
        private readonly TabTestateScontriniPortingRestService _tabTestateScontriniPortingRestService;

        public TabDettaglioScontriniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Both collaborators are built here from the constructor arguments rather than
            // injected, so each instance of this service owns its own copies.
            _tabDettaglioScontriniPortingService = new TabDettaglioScontriniPortingService(optionManagerIdentifier);
            _tabTestateScontriniPortingRestService = new TabTestateScontriniPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        /// <summary>
        /// Inserts the detail in the cloud. Returns false when the row is discarded or an error is
        /// not recoverable, and true otherwise, including when a duplicate was adopted.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] is the local detail key; the wrapper must carry at least one integer key
            // or this indexing throws.
            if (_tabDettaglioScontriniPortingService.IsScontrino(dueKeyWrapper.IntKeys[0]))
            {

                var postDto = _tabDettaglioScontriniPortingService?.FromDbToDtoInsert(dueKeyWrapper);
                if (postDto != null)
                {
                    // Per the log text, a ScontrinoId of -1 means the header row was discarded;
                    // the detail is then marked -1 as well and no request is sent.
                    if (postDto.ScontrinoId == -1)
                    {
                        WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + "Record testata a -1.");
                        // A new wrapper passes only the keys and -1 to AggiornaIdCloudDue, leaving
                        // the caller's wrapper unchanged.
                        _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                        {
                            IntKeys = dueKeyWrapper.IntKeys,
                            IdCloud = -1
                        });
                        return false;
                    }
                }

                // The timeout scales with ParamTimeoutWrapper; every request built here uses
                // factor 120, while the ChiaveRaccordo lookups use 320.
                var restRequest = new RestRequest("/api/ScontriniDettagli", Method.POST)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                restRequest.AddJsonBody(postDto);
                // An empty result_code in the returned envelope is treated as success; any other
                // code is handled as an API-level error below.
                var apiResponse = SendRequestForApiResponse<ScontrinoDettaglioDto>(restRequest, dueKeyWrapper);
                if (!string.IsNullOrEmpty(apiResponse?.result_code))
                {
                    // IndexUnique means the cloud already holds a record with the same unique key,
                    // and the response is expected to carry that record's Id.
                    if (apiResponse.result_code == "IndexUnique")
                    {
                        // With no existing Id there is nothing to link the local row to, so this
                        // case throws instead of returning false.
                        if (apiResponse == null || apiResponse.data == null || apiResponse.data.Id == null)
                            throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);

                        dueKeyWrapper.IdCloud = apiResponse?.data?.Id.Value;
                        _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                        // Riprocessa la put in modo tale da salvare i campi che non sono stati salvati con il POST
                        ExecutePut(dueKeyWrapper);

                        // The result of the put is ignored; the insert counts as done once the
                        // adopted id has been stored.
                        return true;
                    }
                    else
                    {
                        // When ManageErrors has pushed the missing header, the whole post is
                        // repeated; the Livello it raises on each pass bounds this recursion.
                        if (ManageErrors(apiResponse, dueKeyWrapper))
                            return ExecutePost(dueKeyWrapper);

                        return false;

                    }
                }
                else
                {
                    // On success the new cloud id is stored against the local row so later puts
                    // can address it; a success without an Id changes nothing locally but still
                    // returns true.
                    if (apiResponse != null && apiResponse.data != null && apiResponse.data.Id != null)
                    {
                        dueKeyWrapper.IdCloud = apiResponse?.data?.Id.Value;
                        _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    }
                }
            }
            else
            {
                // Preconto branch: same flow as above, using the PrecontiDettagli endpoint and the
                // Preconto variants of the DTO builder and id writer.
                var postDto = _tabDettaglioScontriniPortingService?.FromDbToDtoInsertPreconto(dueKeyWrapper);
                if (postDto != null)
                {
                    // The same -1 header marker, read here from PrecontoId.
                    if (postDto.PrecontoId == -1)
                    {
                        WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + "Record testata a -1.");
                        _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                        {
                            IntKeys = dueKeyWrapper.IntKeys,
                            IdCloud = -1
                        });
                        return false;
                    }
                }

                var restRequest = new RestRequest("/api/PrecontiDettagli", Method.POST)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                restRequest.AddJsonBody(postDto);
                var apiResponse = SendRequestForApiResponse<PrecontoDettaglioDto>(restRequest, dueKeyWrapper);
                if (!string.IsNullOrEmpty(apiResponse?.result_code))
                {
                    if (apiResponse.result_code == "IndexUnique")
                    {
                        if (apiResponse == null || apiResponse.data == null || apiResponse.data.Id == null)
                            throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);

                        dueKeyWrapper.IdCloud = apiResponse?.data?.Id.Value;
                        // Written through the preconto variant, so the id lands on the preconto
                        // side of the local row.
                        _tabDettaglioScontriniPortingService?.AggiornaIdCloudDuePreconto(dueKeyWrapper);

                        // Riprocessa la put in modo tale da salvare i campi che non sono stati salvati con il POST
                        ExecutePut(dueKeyWrapper);

                        return true;
                    }
                    else
                    {
                        // The response's DTO type selects the preconto overload of ManageErrors.
                        if (ManageErrors(apiResponse, dueKeyWrapper))
                            return ExecutePost(dueKeyWrapper);

                        return false;

                    }
                }
                else
                {
                    if (apiResponse != null && apiResponse.data != null && apiResponse.data.Id != null)
                    {
                        dueKeyWrapper.IdCloud = apiResponse?.data?.Id.Value;
                        _tabDettaglioScontriniPortingService?.AggiornaIdCloudDuePreconto(dueKeyWrapper);
                    }
                }
            }

            // Reached after any success, whether or not an Id came back.
            return true;
        }

        /// <summary>
        /// Updates the detail by first reading the current cloud record by id and passing it to the
        /// update DTO builder, then sending the result back with PUT.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            if (_tabDettaglioScontriniPortingService.IsScontrino(dueKeyWrapper.IntKeys[0]))
            {
                // The stored cloud id for this local row; null means the row has never been linked
                // to a cloud record.
                long? idCloud = _tabDettaglioScontriniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

                // With no cloud id the update turns into an insert. After the insert has stored an
                // id, a later put takes the path below.
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                var restRequestGet = new RestRequest($"/api/ScontriniDettagli/{idCloud}", Method.GET)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };

                var dtoLoad = SendRequest<ScontrinoDettaglioDto>(restRequestGet, dueKeyWrapper);
                // A null GET result ends the put with true, and no PUT is sent.
                if (dtoLoad == null)
                    return true;

                var postDto = _tabDettaglioScontriniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoLoad);

                var restRequestPut = new RestRequest("/api/ScontriniDettagli", Method.PUT)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                // For the PUT the id goes in the query string, not in the path as in the GET
                // above.
                restRequestPut.AddParameter("id", idCloud, ParameterType.QueryString);
                restRequestPut.AddJsonBody(postDto);

                var apiResponse = SendRequestForApiResponse<ScontrinoDettaglioDto>(restRequestPut, dueKeyWrapper);

                if (!string.IsNullOrEmpty(apiResponse?.result_code))
                {
                    // NotFound means the stored id no longer matches a cloud record, so the record
                    // is searched again by ChiaveRaccordo.
                    if (apiResponse.result_code == "NotFound")
                        return ExecutePutByChiaveRaccordo(dueKeyWrapper);
                    else
                    {
                        // Any other error code causes the whole put, GET included, to be retried
                        // only if ManageErrors pushed the header.
                        if (ManageErrors(apiResponse, dueKeyWrapper))
                            return ExecutePut(dueKeyWrapper);
                        return false;
                    }
                }

            }
            else
            {
                // Preconto branch: same sequence against PrecontiDettagli, using the preconto id
                // lookup and DTO builder.
                long? idCloud = _tabDettaglioScontriniPortingService?.GetIdCloudFromChiaveTabellaDuePreconto(dueKeyWrapper);

                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                var restRequestGet = new RestRequest($"/api/PrecontiDettagli/{idCloud}", Method.GET)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };

                var dtoLoad = SendRequest<PrecontoDettaglioDto>(restRequestGet, dueKeyWrapper);
                if (dtoLoad == null)
                    return true;

                var postDto = _tabDettaglioScontriniPortingService?.FromDbToDtoUpdatePreconto(dueKeyWrapper, dtoLoad);

                var restRequestPut = new RestRequest("/api/PrecontiDettagli", Method.PUT)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                restRequestPut.AddParameter("id", idCloud, ParameterType.QueryString);
                restRequestPut.AddJsonBody(postDto);

                var apiResponse = SendRequestForApiResponse<PrecontoDettaglioDto>(restRequestPut, dueKeyWrapper);

                if (!string.IsNullOrEmpty(apiResponse?.result_code))
                {
                    // The preconto recovery path is used, so a recovered id is stored on the
                    // preconto side.
                    if (apiResponse.result_code == "NotFound")
                        return ExecutePutPrecontiByChiaveRaccordo(dueKeyWrapper);
                    else
                    {
                        if (ManageErrors(apiResponse, dueKeyWrapper))
                            return ExecutePut(dueKeyWrapper);
                        return false;
                    }
                }
            }

            // An empty result_code means the update succeeded; no id is written back on this path.
            return true;
        }

        /// <summary>
        /// Deletes by ChiaveRaccordo, not by cloud id. It sends the delete to both endpoints
        /// without checking IsScontrino, and neither response is inspected.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int _intKey = dueKeyWrapper.IntKeys[0];

            var restRequestScontrini = new RestRequest($"/api/ScontriniDettagli", Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            // ChiaveRaccordo is a format string whose {0} receives the local key; for key 57, the
            // placeholder is filled with 57.
            restRequestScontrini.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioScontriniPortingService.ChiaveRaccordo, _intKey), ParameterType.QueryString);

            SendRequest(restRequestScontrini, dueKeyWrapper);

            // The key read again is the same one, so both deletes send the identical
            // ChiaveRaccordo value.
            int _intKeyPreconto = dueKeyWrapper.IntKeys[0];

            var restRequestPrecontoDettaglio = new RestRequest($"/api/PrecontiDettagli", Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            restRequestPrecontoDettaglio.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioScontriniPortingService.ChiaveRaccordo, _intKeyPreconto), ParameterType.QueryString);

            SendRequest(restRequestPrecontoDettaglio, dueKeyWrapper);

        }

        /// <summary>
        /// Scontrino error handler. Returns true only when the caller should repeat its request,
        /// which happens after the header has been pushed successfully.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<ScontrinoDettaglioDto> response, DueKeyWrapper dueKeyWrapper)
        {
            // Once Livello exceeds 20 the row is discarded and marked -1, which ends the retry
            // chain. A wrapper at Livello 20 may still push once more; at 21 it is discarded.
            if (dueKeyWrapper.Livello > 20)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateScontrini", "tabDettaglioScontrini", dueKeyWrapper.IntKeys[0]));
                _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1
                });
                return false;
            }
            // Only StatementConflicted errors whose message names "dbo.Scontrino" in double quotes
            // are recovered; all other errors return false without marking the row.
            if (response.result_code == "StatementConflicted" && response.error_message.Contains($@"""dbo.Scontrino"""))
            {
                var idTestataDto = _tabDettaglioScontriniPortingService.GetIdTestataScontrino(dueKeyWrapper);
                // The local row has no header id to push, so the detail cannot be fixed and is
                // marked -1.
                if (!idTestataDto.HasValue)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateScontrini", "tabDettaglioScontrini", dueKeyWrapper.IntKeys[0]));
                    _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1
                    });
                    return false;
                }

                // Livello is raised on the caller's wrapper, so the caller's retry runs one level
                // deeper.
                dueKeyWrapper.Livello++;
                // The header receives a new wrapper holding only its key, so its depth count is
                // separate. The detail is retried only if the header put returned true.
                return _tabTestateScontriniPortingRestService.ExecutePut(new DueKeyWrapper() { IntKeys = new[] { (int)idTestataDto } });
            }
            else
                return false;

        }

        /// <summary>
        /// Preconto error handler. Unlike the scontrino overload, it does not mark the row -1 when
        /// it gives up, and after pushing the header it always asks for a retry, whatever the
        /// header put returned.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<PrecontoDettaglioDto> response, DueKeyWrapper dueKeyWrapper)
        {
            if (dueKeyWrapper.Livello > 20)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateScontrini", "tabDettaglioScontrini", dueKeyWrapper.IntKeys[0]));

                return false;
            }
            if (response.result_code == "StatementConflicted" && response.error_message.Contains($@"""dbo.Preconto"""))
            {
                // As in the other overload, the header id comes from GetIdTestataScontrino and is
                // pushed through the scontrino header service.
                var idTestataDto = _tabDettaglioScontriniPortingService.GetIdTestataScontrino(dueKeyWrapper);
                if (!idTestataDto.HasValue)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateScontrini", "tabDettaglioScontrini", dueKeyWrapper.IntKeys[0]));
                    return false;
                }

                dueKeyWrapper.Livello++;
                // The header put's result is discarded; the Livello check above is what stops
                // repeated retries.
                _tabTestateScontriniPortingRestService.ExecutePut(new DueKeyWrapper() { IntKeys = new[] { (int)idTestataDto } });
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Recovery path for a stale cloud id: finds the cloud record by ChiaveRaccordo, updates it
        /// by the Id found there, and stores that Id locally.
        /// </summary>
        private bool ExecutePutByChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            int intKey = dueKeyWrapper.IntKeys[0];

            // Factor 320 instead of 120 gives this lookup about 2.7 times the timeout of the other
            // requests.
            var restRequestGetList = new RestRequest($"/api/ScontriniDettagli", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 320 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The filter matches ChiaveRaccordo exactly, and the page size and page number of 1
            // limit the result to one item; only that first match is used.
            restRequestGetList.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_tabDettaglioScontriniPortingService.ChiaveRaccordo, intKey)}')", ParameterType.QueryString);
            restRequestGetList.AddOrUpdateParameter("$pagesize", 1, ParameterType.QueryString);
            restRequestGetList.AddOrUpdateParameter("$page", 1, ParameterType.QueryString);

            var dtoList = SendRequestForQueryResult<ScontrinoDettaglioDto>(restRequestGetList, dueKeyWrapper);

            var dtoLoad = dtoList?.Items?.FirstOrDefault();
            // No cloud record has this key, so the update becomes an insert.
            if (dtoLoad == null)
                return ExecutePost(dueKeyWrapper);

            var postDto = _tabDettaglioScontriniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoLoad);
            // A null update DTO means the local row could not be built, so it is logged as not
            // found and false is returned, without marking -1.
            if (postDto == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabDettaglioScontrino"));
                return false;
            }

            var restRequestPutById = new RestRequest("/api/ScontriniDettagli", Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 320 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The PUT targets the Id of the record just found, not the stale id stored locally.
            restRequestPutById.AddParameter("id", dtoLoad.Id, ParameterType.QueryString);
            // AddBody serializes using the RequestFormat set above, which is JSON here.
            restRequestPutById.AddBody(postDto);

            var apiResponse = SendRequestForApiResponse<ScontrinoDettaglioDto>(restRequestPutById, dueKeyWrapper);

            if (!string.IsNullOrEmpty(apiResponse?.result_code))
            {
                // After a header push, the whole lookup and put is repeated, again bounded by
                // Livello.
                if (ManageErrors(apiResponse, dueKeyWrapper))
                    return ExecutePutByChiaveRaccordo(dueKeyWrapper);

                return false;
            }

            // Replaces the stale local cloud id with the one the cloud confirmed.
            if (apiResponse != null && apiResponse.data != null && apiResponse.data.Id != null)
            {
                dueKeyWrapper.IdCloud = apiResponse?.data?.Id.Value;
                _tabDettaglioScontriniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        /// <summary>
        /// Preconto counterpart of ExecutePutByChiaveRaccordo against PrecontiDettagli; unmatched
        /// keys likewise fall back to ExecutePost.
        /// </summary>
        private bool ExecutePutPrecontiByChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            int intKey = dueKeyWrapper.IntKeys[0];

            var restRequestGetList = new RestRequest($"/api/PrecontiDettagli", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 320 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequestGetList.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_tabDettaglioScontriniPortingService.ChiaveRaccordo, intKey)}')", ParameterType.QueryString);
            restRequestGetList.AddOrUpdateParameter("$pagesize", 1, ParameterType.QueryString);
            restRequestGetList.AddOrUpdateParameter("$page", 1, ParameterType.QueryString);

            var dtoList = SendRequestForQueryResult<PrecontoDettaglioDto>(restRequestGetList, dueKeyWrapper);

            var dtoLoad = dtoList?.Items?.FirstOrDefault();
            if (dtoLoad == null)
                return ExecutePost(dueKeyWrapper);

            // The DTO is built from the record found by key, so the preconto update starts from
            // the current cloud data.
            var postDto = _tabDettaglioScontriniPortingService?.FromDbToDtoUpdatePreconto(dueKeyWrapper, dtoLoad);
            if (postDto == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabDettaglioScontrino"));
                return false;
            }

            var restRequestPutById = new RestRequest("/api/PrecontiDettagli", Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 320 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequestPutById.AddParameter("id", dtoLoad.Id, ParameterType.QueryString);
            restRequestPutById.AddBody(postDto);

            var apiResponse = SendRequestForApiResponse<PrecontoDettaglioDto>(restRequestPutById, dueKeyWrapper);

            if (!string.IsNullOrEmpty(apiResponse?.result_code))
            {
                // The preconto ManageErrors overload is used; it returns true after any header
                // push, so this repeats until Livello exceeds 20 or the error changes.
                if (ManageErrors(apiResponse, dueKeyWrapper))
                    return ExecutePutPrecontiByChiaveRaccordo(dueKeyWrapper);

                return false;
            }

            // The recovered id is saved in the pre-bill column.
            if (apiResponse != null && apiResponse.data != null && apiResponse.data.Id != null)
            {
                dueKeyWrapper.IdCloud = apiResponse?.data?.Id.Value;
                _tabDettaglioScontriniPortingService?.AggiornaIdCloudDuePreconto(dueKeyWrapper);
            }

            return true;
        }

        /// <summary>
        /// Bulk entry point: selects which rows to process according to the porting type and hands
        /// each one to ExecuteAction.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // AllTablesSql does nothing in this class and falls through to return null.
                case CloudPortingType.AllTablesSql:
                    break;
                case CloudPortingType.AllTables:
                    {
                        // A separate porting service instance is created instead of reusing the
                        // field.
                        var portingService = new TabDettaglioScontriniPortingService(_optionManagerIdentifier);
                        // The id query comes from the AllTables configuration entry whose
                        // TabellaDUE equals the requested table name.
                        var portingTableDue = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var records = portingService.GetAllId(portingTableDue);
                        foreach (var id in records)
                        {
                            // Each id is tagged with change operation U.
                            ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                        }
                        return null;
                    }
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    {
                        var table = ChangeTrackingPortingService.GetChangededTable<TabDettaglioScontriniChangeTracking>(tabellaDue, cloudPortingType);
                        // The total is recorded before any row is processed.
                        ChangeTrackingTotaleModificheEntita = table.Count;

                        foreach (var item in table)
                        {
                            // Each change-tracking row supplies IdDettaglio as the detail key and
                            // passes the porting type on to the wrapper.
                            ExecuteAction(tabellaDue, item, new DueKeyWrapper
                            {
                                IntKeys = new[] { item.IdDettaglio },
                                CloudPortingType = cloudPortingType,
                            });
                        }

                        // Only the change-tracking branches return the processed set; AllTables
                        // returns null.
                        return table;
                    }

            }

            return null;
        }

        /// <summary>
        /// Imports every entity the detail references, then pushes the detail itself with
        /// ExecutePut. Returns false only when the local row is missing.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            var record = _tabDettaglioScontriniPortingService.GetRecordDue(dueKeyWrapper);

            if (record == null)
                return false;

            // Both null and 0 mean no article; the same rule applies to the pietanza and utente
            // comanda ids.
            if (record.IdArticolo != null && record.IdArticolo != 0)
            {
                new TabArticoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new[] { (int)record.IdArticolo }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (record.IdPietanza != null && record.IdPietanza != 0)
            {
                new PIZTabPietanzePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new[] { (int)record.IdPietanza }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // Barcode, CodiceIva and UM are passed through StringKey instead of IntKeys, and are
            // skipped when null or empty.
            if (record.Barcode != null && record.Barcode != "")
            {
                new TabBarcodePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { StringKey = record.Barcode, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (record.CodiceIva != null && record.CodiceIva != "")
            {
                new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { StringKey = record.CodiceIva, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (record.UM != null && record.UM != "")
            {
                new TabUMPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { StringKey = record.UM, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (record.IdUtenteComanda != null && record.IdUtenteComanda != 0)
            {
                new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new[] { (int)record.IdUtenteComanda }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // Dependencies are imported first so the detail's references exist before it is sent;
            // the put's result is ignored.
            ExecutePut(dueKeyWrapper);
            return true;
        }
    }
}
