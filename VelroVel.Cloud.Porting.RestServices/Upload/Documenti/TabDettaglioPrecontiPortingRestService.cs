/*
 * Uploads pre-bill detail lines to the cloud REST API. For each record, IsPreconto on its first
 * integer key picks either the pre-bill detail endpoint or the non-fiscal receipt detail endpoint.
 * Local rows are read, and cloud ids written back, through a TabDettaglioPrecontiPortingService;
 * HTTP goes through the base class's SendRequest helpers. Insert, update and update-by-link-key
 * call each other: a missing cloud id turns an update into an insert, and a duplicate turns an
 * insert into an update. A conflict on dbo.Preconto pushes the header and then retries, with the
 * shared DueKeyWrapper's Livello counter bounding those retries.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Linq;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Core.Exception;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Porting service for the tabDettaglioPreconti table. One instance serves both detail kinds,
    /// so every public entry point re-checks IsPreconto rather than holding per-kind state.
    /// </summary>
    public class TabDettaglioPrecontiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Local-database side: it builds DTOs from local rows, reads stored cloud ids, writes them
        /// back with AggiornaIdCloudDue, and supplies the ChiaveRaccordo format string.
        /// </summary>
        private readonly TabDettaglioPrecontiPortingService _tabDettaglioPrecontiPortingService;
        /// <summary>
        /// Header uploader, used only by ManageErrors to push the parent header when the cloud
        /// rejects a detail because of dbo.Preconto.
        /// </summary>
        private readonly TabTestatePrecontiPortingRestService _tabTestatePrecontiPortingRestService;

        /// <summary>
        /// Both collaborators are built from the same option identifier, so they read the same
        /// configuration and database as this instance.
        /// </summary>
        public TabDettaglioPrecontiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabDettaglioPrecontiPortingService = new TabDettaglioPrecontiPortingService(optionManagerIdentifier);
            _tabTestatePrecontiPortingRestService = new TabTestatePrecontiPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inserts the detail in the cloud. It returns false when the record is discarded or the
        /// error can't be recovered, and true otherwise, including when the response is null and no
        /// id is stored.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] is the local detail id. It decides which of the two branches below, and
            // so which endpoint and DTO type, is used.
            if (_tabDettaglioPrecontiPortingService.IsPreconto(dueKeyWrapper.IntKeys[0]))
            {
                // The DTO is built before any request. The second argument is null because there
                // is no existing cloud record to merge into on insert.
                PrecontoDettaglioDtoSave? save = _tabDettaglioPrecontiPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

                if (save is not null)
                {
                    // PrecontoId -1 is the same marker this class writes as IdCloud for discarded
                    // records. The detail is discarded too: it is logged, its own IdCloud is set
                    // to -1, and no request is sent.
                    if(save.PrecontoId == -1)
                    {
                        //Annullo dei documenti sul dues
                        WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " Record testata a -1.");
                        _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                        return false;
                    }
                }

                // The timeout is in milliseconds, so 120000 gives the insert two minutes. Requests
                // built for the link-key path use 320000, a bit over five minutes.
                var request = new RestRequest("/api/PrecontiDettagli", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddBody(save);
                // A non-empty result_code means the API reported an error. An empty one means
                // success, and data then carries the new cloud id.
                var response = SendRequestForApiResponse<PrecontoDettaglioDto>(request, dueKeyWrapper);
                if (!string.IsNullOrEmpty(response?.result_code))
                {
                    // IndexUnique means the cloud already has this detail. Its existing id is
                    // adopted and stored locally, then ExecutePut sends the current local values,
                    // so a repeated insert becomes an update.
                    if (response.result_code == "IndexUnique")
                    {
                        if (response is null || response?.data is null || response.data?.Id is null)
                        {
                            // Without the id of the duplicate there is nothing to update, so this
                            // stops the whole operation rather than returning false.
                            throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                        }
                        dueKeyWrapper.IdCloud = response!.data!.Id!.Value;
                        _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                        ExecutePut(dueKeyWrapper);
                        return true;
                    }
                    else
                    {
                        // ManageErrors returns true only after it has pushed the header
                        // successfully. Only then is the same insert retried; Livello, incremented
                        // there, bounds how often this can happen.
                        var err = ManageErrors(response, dueKeyWrapper);
                        if (!err)
                        {
                            return false;
                        }
                        else
                        {
                            return ExecutePost(dueKeyWrapper);
                        }
                    }
                }
                else
                {
                    if(response is not null)
                    {
                        // On success the cloud id is saved locally. This is what lets a later
                        // ExecutePut find it through GetIdCloudFromChiaveTabellaDue.
                        if(response.data?.Id is not null)
                        {
                            dueKeyWrapper.IdCloud = response!.data!.Id!.Value;
                            _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                        }
                    }
                }
            }
            else
            {
                // Non-fiscal receipt branch. It has no PrecontoId -1 check: it goes straight to
                // the request, even though the header-conflict handling below is shared.
                var save = _tabDettaglioPrecontiPortingService?.FromDbToDtoInsertScontrinoNonFiscale(dueKeyWrapper, null);
                var request = new RestRequest("/api/ScontriniNonFiscaliDettagli", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddBody(save);
                var response = SendRequestForApiResponse<ScontrinoNonFiscaleDettaglioDto>(request, dueKeyWrapper);
                if (!string.IsNullOrEmpty(response?.result_code))
                {
                    // Same duplicate handling as the pre-bill branch. The id is written with the
                    // receipt-specific AggiornaIdCloudDueScontrinoNonFiscale.
                    if (response.result_code == "IndexUnique")
                    {
                        if (response is null || response?.data is null || response.data?.Id is null)
                        {
                            throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                        }
                        dueKeyWrapper.IdCloud = response!.data!.Id!.Value;
                        _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDueScontrinoNonFiscale(dueKeyWrapper);
                        ExecutePut(dueKeyWrapper);
                        return true;
                    }
                    else
                    {
                        // Uses the receipt overload of ManageErrors. That overload returns true as
                        // soon as the header push has been issued, whatever the push returned.
                        if (ManageErrors(response, dueKeyWrapper))
                            return ExecutePost(dueKeyWrapper);
                        else
                            return false;
                    }
                }
                else
                {
                    if (response is not null)
                    {
                        if (response.data?.Id is not null)
                        {
                            dueKeyWrapper.IdCloud = response!.data!.Id!.Value;
                            _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDueScontrinoNonFiscale(dueKeyWrapper);
                        }
                    }
                }


            }
            return true;
        }

        /// <summary>
        /// Updates the detail in the cloud. It falls back to ExecutePost when no cloud id is stored
        /// locally, and to a lookup by link key when the stored id no longer exists remotely.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {

            if (_tabDettaglioPrecontiPortingService.IsPreconto(dueKeyWrapper.IntKeys[0]))
            {
                long? idCloud = _tabDettaglioPrecontiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

                // No stored cloud id means the record was never uploaded, so it is inserted
                // instead. ExecutePost can in turn call back here after an IndexUnique response.
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                // The current cloud record is fetched first. FromDbToDtoUpdate receives it, so the
                // update DTO is built on top of the server's copy.
                var request = new RestRequest($"/api/PrecontiDettagli/{idCloud}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                var dto = SendRequest<PrecontoDettaglioDto>(request, dueKeyWrapper);

                var save = _tabDettaglioPrecontiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dto);
                request = new RestRequest($"/api/PrecontiDettagli", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // The id goes in the query string, not the path, while the GET above puts it in
                // the path.
                request.AddParameter("id", idCloud, ParameterType.QueryString);
                request.AddBody(save);
                var response = SendRequestForApiResponse<PrecontoDettaglioDto>(request, dueKeyWrapper);
                if (!string.IsNullOrEmpty(response?.result_code))
                {
                    // NotFound means the stored id no longer matches a cloud record. The record is
                    // then searched by ChiaveRaccordo, which inserts it if that search finds
                    // nothing too.
                    if (response.result_code == "NotFound")
                    {
                        return ExecutePutByChiaveRaccordo(dueKeyWrapper);
                    }
                    else
                    {
                        // Other errors go through ManageErrors. On true the whole update is
                        // repeated, re-reading the stored id and re-fetching the cloud record.
                        if (ManageErrors(response, dueKeyWrapper))
                        {
                            return ExecutePut(dueKeyWrapper);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

            }
            else
            {
                // Receipt branch: same sequence as above with the receipt endpoint, the receipt
                // DTO and the receipt-specific id lookup.
                long? idCloud = _tabDettaglioPrecontiPortingService?.GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale(dueKeyWrapper);

                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                var request = new RestRequest($"/api/ScontriniNonFiscaliDettagli/{idCloud}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                var dto = SendRequest<ScontrinoNonFiscaleDettaglioDto>(request, dueKeyWrapper);

                var save = _tabDettaglioPrecontiPortingService?.FromDbToDtoUpdateScontrinoNonFiscale(dueKeyWrapper, dto);
                request = new RestRequest($"/api/ScontriniNonFiscaliDettagli", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddParameter("id", idCloud, ParameterType.QueryString);
                request.AddBody(save);
                var response = SendRequestForApiResponse<ScontrinoNonFiscaleDettaglioDto>(request, dueKeyWrapper);
                if (!string.IsNullOrEmpty(response?.result_code))
                {
                    if (response.result_code == "NotFound")
                    {
                        // Same NotFound fallback, through the receipt version of the link-key
                        // update.
                        return ExecutePutScontriniNonFiscaliByChiaveRaccordo(dueKeyWrapper);
                    }
                    else
                    {
                        if (ManageErrors(response, dueKeyWrapper))
                        {
                            return ExecutePut(dueKeyWrapper);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes by link key rather than cloud id. It doesn't check IsPreconto: it sends a DELETE
        /// to both detail endpoints, so whichever kind exists is removed. Responses aren't
        /// inspected.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idRecord = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest($"/api/PrecontiDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // ChiaveRaccordo is a format string filled with the local detail id. The same string
            // is used for both endpoints and for the link-key lookups below, so both kinds of
            // detail share one key format.
            request.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioPrecontiPortingService.ChiaveRaccordo, idRecord), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);


            // This reads the same IntKeys[0] again, so the second DELETE carries exactly the same
            // link key as the first.
            int idRecord1 = dueKeyWrapper.IntKeys[0];
            var request1 = new RestRequest($"/api/ScontriniNonFiscaliDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request1.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioPrecontiPortingService.ChiaveRaccordo, idRecord1), ParameterType.QueryString);

            SendRequest(request1, dueKeyWrapper);
        }

        /// <summary>
        /// Handles a pre-bill detail error. It returns true only when the parent header was pushed
        /// successfully and the caller should retry; every other outcome returns false.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<PrecontoDettaglioDto>? response, DueKeyWrapper dueKeyWrapper)
        {
            // Livello is increased once per header push and shared with the caller's retry chain.
            // If it starts at 0, the 21st failed round leaves it at 21; the record is then
            // discarded with IdCloud -1 instead of looping further.
            if (dueKeyWrapper.Livello > 20)
            {
                //Annullo dei documenti sul dues
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestatePreconti", "tabDettaglioPreconti", dueKeyWrapper.IntKeys[0]));
                _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                return false;
            }
            else
            {
                // Only a StatementConflicted error whose message names "dbo.Preconto" is treated
                // as recoverable, by pushing the header first. Any other error code falls through
                // to false.
                if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.Preconto\""))
                {
                    // Looks up the local header id of this detail. A detail with no header can't
                    // be fixed, so it is logged and marked with -1 so it isn't picked up as
                    // pending.
                    var idRecord = _tabDettaglioPrecontiPortingService.GetIdTestataPreconto(dueKeyWrapper);
                    if (!idRecord.HasValue)
                    {
                        //Annullo dei documenti sul dues
                        WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestatePreconti", "tabDettaglioPreconti", dueKeyWrapper.IntKeys[0]));
                        _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                        return false;
                    }
                    else
                    {
                        // Livello is increased on the caller's wrapper before the header push. The
                        // header gets a fresh wrapper, so its own retries start from their own
                        // counter.
                        dueKeyWrapper.Livello += 1;
                        return _tabTestatePrecontiPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = [idRecord.Value] });
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Receipt overload of the same error handling. It differs in two ways: it never writes the
        /// -1 marker, it only logs, and it returns true after issuing the header push regardless of
        /// that push's result.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<ScontrinoNonFiscaleDettaglioDto>? response, DueKeyWrapper dueKeyWrapper)
        {
            if (dueKeyWrapper.Livello > 20)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestatePreconti", "tabDettaglioPreconti", dueKeyWrapper.IntKeys[0]));
                return false;
            }
            else
            {
                if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.Preconto\""))
                {
                    var idRecord = _tabDettaglioPrecontiPortingService.GetIdTestataPreconto(dueKeyWrapper);
                    if (!idRecord.HasValue)
                    {
                        WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestatePreconti", "tabDettaglioPreconti", dueKeyWrapper.IntKeys[0]));
                        return false;
                    }
                    else
                    {
                        // As in the pre-bill overload, this increase is what eventually trips the
                        // greater-than-20 check in repeated conflicts.
                        dueKeyWrapper.Livello += 1;
                        _tabTestatePrecontiPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = [idRecord.Value] });
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fallback update used when the stored cloud id is stale. It finds the cloud record by
        /// link key, then updates it by the id found there and saves that id locally.
        /// </summary>
        private bool ExecutePutByChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            var idRecord = dueKeyWrapper.IntKeys[0];
            //GetByChiaveRaccordo
            var request = new RestRequest($"/api/PrecontiDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var filtroChiave = string.Format(_tabDettaglioPrecontiPortingService.ChiaveRaccordo, idRecord);

            // The filter asks for the single record whose ChiaveRaccordo equals the formatted key.
            // With page size 1 and page 1 at most one item comes back, and FirstOrDefault takes it
            // or yields null.
            request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{filtroChiave}')", ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var entity = SendRequestForQueryResult<PrecontoDettaglioDto>(request, dueKeyWrapper);

            PrecontoDettaglioDto? record = entity?.Items?.FirstOrDefault();

            // Nothing in the cloud carries this key, so the detail is inserted.
            if (record == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var save = _tabDettaglioPrecontiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, record);
            // A null DTO here means the local row couldn't be read. The record is logged as not
            // found and skipped, without marking any IdCloud.
            if (save is null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + $" " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabDettaglioPreconti"));
                return false;
            }

            request = new RestRequest($"/api/PrecontiDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // This PUT uses the id from the record found by key, not the stale locally stored id.
            request.AddParameter("id", record.Id, ParameterType.QueryString);
            request.AddBody(save);
            var response = SendRequestForApiResponse<PrecontoDettaglioDto>(request, dueKeyWrapper);

            if (!string.IsNullOrEmpty(response?.result_code))
            {
                // Errors are retried through this same method after a successful header push. The
                // key lookup is repeated, and Livello keeps bounding the recursion.
                var err = ManageErrors(response, dueKeyWrapper);
                if (!err)
                {
                    return false;
                }
                else
                {
                    return ExecutePutByChiaveRaccordo(dueKeyWrapper);
                }
            }
            else
            {
                if (response is not null)
                {
                    // The id returned by the update is written back locally. This replaces the
                    // stale id, so the next ExecutePut can go straight to the id path.
                    if (response.data?.Id.HasValue == true)
                    {
                        dueKeyWrapper.IdCloud = response.data.Id.Value;
                        _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Receipt version of the link-key update. It has the same steps, the same 320000 ms
        /// timeouts and the same key format, against the receipt endpoint with receipt-specific DTO
        /// and id-storage methods.
        /// </summary>
        private bool ExecutePutScontriniNonFiscaliByChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            var idRecord = dueKeyWrapper.IntKeys[0];
            //GetByChiaveRaccordo
            var request = new RestRequest($"/api/ScontriniNonFiscaliDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var filtroChiave = string.Format(_tabDettaglioPrecontiPortingService.ChiaveRaccordo, idRecord);

            request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{filtroChiave}')", ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var entity = SendRequestForQueryResult<ScontrinoNonFiscaleDettaglioDto>(request, dueKeyWrapper);

            ScontrinoNonFiscaleDettaglioDto? record = entity?.Items?.FirstOrDefault();

            if (record == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var save = _tabDettaglioPrecontiPortingService?.FromDbToDtoUpdateScontrinoNonFiscale(dueKeyWrapper, record);
            if (save is null)
            {
                // The log line names TabDettaglioPreconti for receipts too, since both kinds come
                // from the same local table.
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + $" " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabDettaglioPreconti"));
                return false;
            }

            request = new RestRequest($"/api/ScontriniNonFiscaliDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("id", record.Id, ParameterType.QueryString);
            request.AddBody(save);
            var response = SendRequestForApiResponse<ScontrinoNonFiscaleDettaglioDto>(request, dueKeyWrapper);

            if (!string.IsNullOrEmpty(response?.result_code))
            {
                var err = ManageErrors(response, dueKeyWrapper);
                if (!err)
                {
                    return false;
                }
                else
                {
                    return ExecutePutScontriniNonFiscaliByChiaveRaccordo(dueKeyWrapper);
                }
            }
            else
            {
                if (response is not null)
                {
                    if (response.data?.Id.HasValue == true)
                    {
                        dueKeyWrapper.IdCloud = response.data.Id.Value;
                        _tabDettaglioPrecontiPortingService?.AggiornaIdCloudDueScontrinoNonFiscale(dueKeyWrapper);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Entry point for a porting run over one table. It returns the change-tracking rows it
        /// processed, or null for a full-table run.
        /// </summary>
        public override object? ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    {
                        // A full run uses a fresh local service instance. It enumerates every key
                        // returned by the table query configured for this table name in
                        // AllTables_PortingTables.
                        var service = new TabDettaglioPrecontiPortingService(_optionManagerIdentifier);
                        var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        foreach (var key in service.GetAllId(query))
                        {
                            // Each key is dispatched as a synthetic change with operation "U", so
                            // a full run is routed as an update for every row.
                            ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, key);
                        }
                        break;
                    }
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    {
                        // Both change-tracking modes read the changed rows of this table. The
                        // count goes into ChangeTrackingTotaleModificheEntita before processing,
                        // so it reflects rows found, not rows uploaded.
                        var entity = ChangeTrackingPortingService.GetChangededTable<TabDettaglioPrecontiChangeTracking>(tabellaDue, cloudPortingType);
                        ChangeTrackingTotaleModificheEntita = entity.Count;
                        foreach (var item in entity)
                        {
                            // Each change is keyed by its IdDettaglio. The porting type is copied
                            // into the wrapper so that dependent imports keep the same mode.
                            ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = [item.IdDettaglio], CloudPortingType = cloudPortingType });
                        }
                        return entity;
                    }
            }
            return null;
        }

        /// <summary>
        /// Ensures every entity this detail refers to exists in the cloud before uploading the
        /// detail itself. It returns false only when the local row is missing.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            tabDettaglioPreconti? record = _tabDettaglioPrecontiPortingService.GetRecordDue(dueKeyWrapper);
            if (record is null)
            {
                return false;
            }
            // Integer references are imported only when present and non-zero; string references
            // only when present and not empty. Each import passes on the caller's
            // CloudPortingType.
            if (record?.IdArticolo is not null && record?.IdArticolo != 0)
            {
                //IdArticolo
                var tabArticoliPortingRestService = new TabArticoliPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
                var key = new DueKeyWrapper() { IntKeys = [record!.IdArticolo!.Value], CloudPortingType = dueKeyWrapper.CloudPortingType };
                tabArticoliPortingRestService.ExecuteImportEntity(key);
            }
            if (record?.IdPietanza is not null && record?.IdPietanza != 0)
            {
                //IdPietanza
                var tabPietanzePortingRestService = new PIZTabPietanzePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
                var key = new DueKeyWrapper() { IntKeys = [record!.IdPietanza!.Value], CloudPortingType = dueKeyWrapper.CloudPortingType };
                tabPietanzePortingRestService.ExecuteImportEntity(key);
            }
            if (record?.Barcode is not null && record?.Barcode != "")
            {
                //CodiceBarocde
                var tabBarcodePortingRestService = new TabBarcodePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
                // Barcode, VAT code and unit of measure are keyed by string, so they travel in
                // StringKey instead of IntKeys.
                var key = new DueKeyWrapper() { StringKey = record!.Barcode!, CloudPortingType = dueKeyWrapper.CloudPortingType };
                tabBarcodePortingRestService.ExecuteImportEntity(key);
            }
            if (record?.CodiceIva is not null && record?.CodiceIva != "")
            {
                //CodiceIva
                var tabAliquoteIvaPortingRestService = new TabAliquoteIvaPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
                var key = new DueKeyWrapper() { StringKey = record!.CodiceIva!, CloudPortingType = dueKeyWrapper.CloudPortingType };
                tabAliquoteIvaPortingRestService.ExecuteImportEntity(key);
            }
            if (record?.UM is not null && record?.UM != "")
            {
                //UM
                var tabUMPortingRestService = new TabUMPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
                var key = new DueKeyWrapper() { StringKey = record!.UM!, CloudPortingType = dueKeyWrapper.CloudPortingType };
                tabUMPortingRestService.ExecuteImportEntity(key);
            }
            if (record?.IdUtenteComanda is not null && record?.IdUtenteComanda != 0)
            {
                //IdUtentiComanda
                var tabUtentiPortingRestService = new TabUtentiPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
                var key = new DueKeyWrapper() { IntKeys = [record!.IdUtenteComanda!.Value], CloudPortingType = dueKeyWrapper.CloudPortingType };
                tabUtentiPortingRestService.ExecuteImportEntity(key);
            }
            // The detail is uploaded last, once its references have been imported. The result of
            // ExecutePut isn't propagated: true is returned whenever the local row exists.
            ExecutePut(dueKeyWrapper);
            return true;
        }
    }
}
