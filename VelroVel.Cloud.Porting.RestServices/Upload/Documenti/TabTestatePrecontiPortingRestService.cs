/*
 * Uploads local pre-bill header rows to the cloud REST API and writes the returned cloud ids back
 * into the local table; the same rows can also be non-fiscal receipts. Insert and update pick the
 * endpoint by checking the row's first key with IsPreconto, set the document type and reason id
 * from the loaded options, and send the mapped DTO. On insert, the customer address is also looked
 * up by link key, and a duplicate-key reply is turned into an update. Delete sends a request to
 * both endpoints. The related-entity import uploads the records the header refers to, then the
 * header, its changed lines, the loyalty and coupon calls chosen by two option values, and finally
 * its changed payments. Flags written after each successful loyalty, coupon or redemption call let
 * a later run skip the steps that already completed.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.Preconto;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscale;
using VelroVel.Cloud.Core.Dto.Fidelity;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object.Coupon;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Upload service for the local header table. Request sending, ExecuteAction,
    /// ManageErrorsSezionale, the coupon helpers, the logging helpers and the
    /// _optionManagerIdentifier and _inizializzazioneServiceInstance fields are inherited from
    /// PortingUploadRestService.
    /// </summary>
    public class TabTestatePrecontiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads header rows, maps them to insert or update DTOs, finds their stored cloud ids, and
        /// writes back ids and the per-step flags. Nearly every method below goes through it.
        /// </summary>
        private readonly TabTestatePrecontiPortingService _tabTestatePrecontiPortingService;
        /// <summary>
        /// Used only for its ChiaveRaccordo format string, which builds the link key for the
        /// customer address lookup on insert.
        /// </summary>
        private readonly TabClientiPortingService _tabClientiPortingService;
        /// <summary>
        /// Passed to ManageErrorsSezionale together with the header's bill book whenever the API
        /// answers with a result code.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;
        /// <summary>
        /// Maps each line row to a line DTO during the loyalty and coupon pass, so that quantities,
        /// prices, coupon rules and barcodes can be read. Nothing is sent through it.
        /// </summary>
        private readonly TabDettaglioPrecontiPortingService _tabDettaglioPrecontiPortingService;
        /// <summary>
        /// All four table services are built from the same option identifier, so they read the same
        /// configuration and connection settings as the base class.
        /// </summary>
        public TabTestatePrecontiPortingRestService(InizializzazioneService inizializzazioneServiceInstance,OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabTestatePrecontiPortingService = new TabTestatePrecontiPortingService(optionManagerIdentifier);
            _tabClientiPortingService = new TabClientiPortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
            _tabDettaglioPrecontiPortingService = new TabDettaglioPrecontiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns false when the row cannot be read. When the API returns a result code, it
        /// returns whatever ManageErrorsSezionale returns. Otherwise it returns true, including
        /// after a duplicate turned into an update and after a reply that carried no id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The same local header table holds both pre-bills and non-fiscal receipts; each kind
            // goes to its own endpoint and keeps its own cloud id.
            if (_tabTestatePrecontiPortingService.IsPreconto(dueKeyWrapper.IntKeys[0]))
            {
                // Maps the header row identified by the wrapper's keys to the pre-bill insert DTO.
                // A null result means the row could not be read.
                PrecontoDtoSave precontoDtoSave = _tabTestatePrecontiPortingService?.FromDbToDtoInsert(dueKeyWrapper);
                if (precontoDtoSave == null)
                {
                    // The log line joins the discard message with the not-found message, formatted
                    // with the first key and the table name.
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestatePreconti"));
                    // A record that cannot be read is marked with cloud id -1, so it is recorded
                    // as discarded rather than left pending.
                    _tabTestatePrecontiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                    // False tells the caller that nothing was uploaded for this key.
                    return false;
                }

                // The document type and reason pair is set from the codes loaded in the options,
                // replacing any value from the mapping.
                SovrascriviTipoDocumentoCausaleDocumentoPreconto(precontoDtoSave);

                // RestSharp reads Timeout in milliseconds, so each request here waits at most 120
                // seconds. The same settings are repeated for every request in this class.
                RestRequest request = new RestRequest("/api/SoggettiIndirizzi", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // The customer address is looked up by the link key built from the subject id.
                // When none is found, the address id stays as the mapping produced it.
                request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_tabClientiPortingService.ChiaveRaccordo, precontoDtoSave?.SoggettoId)}')", ParameterType.QueryString);
                // The lookup goes through the inherited query helper with this wrapper. A null
                // result or an empty item list leaves the address id unchanged.
                QueryResultDto<SoggettoIndirizzoDto> resultDtoSoggIndirizzo = SendRequestForQueryResult<SoggettoIndirizzoDto>(request, dueKeyWrapper);
                // Only the first item returned is used. If several addresses share the link key,
                // the first one the API lists is attached to the document.
                if(resultDtoSoggIndirizzo != null && resultDtoSoggIndirizzo.Items?.FirstOrDefault()?.Id is not null)
                {
                    precontoDtoSave.SoggettoIndirizzoId = resultDtoSoggIndirizzo?.Items?.FirstOrDefault()?.Id;
                }

                // The variable is reused, but a new RestRequest is built, so the $filter query
                // parameter of the address lookup is not carried into the POST.
                request = new RestRequest("/api/Preconti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The body is serialized with the Newtonsoft serializer set on the request,
                // including the address id that may have been set just above.
                request.AddJsonBody(precontoDtoSave);

                // An empty result_code means the insert succeeded and data holds the saved
                // document. A non-empty code is either IndexUnique or an error handled below.
                VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<PrecontoDto> dtoApiResponse = SendRequestForApiResponse<PrecontoDto>(request, dueKeyWrapper);

                // On IndexUnique the document already exists in the cloud. Its id is saved locally
                // and the data is sent as an update, so a repeated insert becomes an update
                // instead of an error.
                if (dtoApiResponse.result_code == "IndexUnique")
                {
                    // Without the id of the existing record the update target cannot be known, so
                    // this stops with an exception rather than creating a duplicate.
                    if (dtoApiResponse?.data?.Id is null)
                    {
                        throw new FwkException(nameof(FwkUserMessage.IdRecordDuplicatoNonPresente), FwkUserMessage.IdRecordDuplicatoNonPresente);
                    }
                    // The id is written on the caller's wrapper and then saved locally. ExecutePut
                    // reads the id back from the local table through
                    // GetIdCloudFromChiaveTabellaDue, so the save must happen before the call
                    // below, or ExecutePut would find no id and call ExecutePost again.
                    dueKeyWrapper.IdCloud = dtoApiResponse?.data?.Id.Value;
                    _tabTestatePrecontiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    // The result of the update is not checked, so a failed update after a
                    // duplicate still makes this method return true.
                    ExecutePut(dueKeyWrapper);
                    return true;
                }

                // Any other result code is handled as a numbering-series error for the bill book
                // of the local record.
                if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
                {
                    // The header is read again only to get its bill book, which is passed on with
                    // the code and message. A null header passes a null bill book.
                    tabTestatePreconti tabTestatePreconti = _tabTestatePrecontiPortingService?.GetRecordDue(dueKeyWrapper);
                    return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, tabTestatePreconti?.Bollettario, _tabBollettariPortingService);

                }
                else
                {
                    // A reply with no code and no id writes nothing locally, yet the method still
                    // returns true.
                    if (dtoApiResponse?.data?.Id != null)
                    {
                        // For example, a reply whose data.Id is 8841 sets IdCloud to 8841 and
                        // stores it in the pre-bill cloud id column of this row.
                        dueKeyWrapper.IdCloud = dtoApiResponse.data.Id.Value;
                        _tabTestatePrecontiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    }
                }
            }
            else
            {
                // The receipt branch follows the pre-bill branch step by step, but uses the
                // receipt mapping and the receipt cloud id column, which is separate from the
                // pre-bill one.
                ScontrinoNonFiscaleDtoSave scontrinoNonFiscaleDtoSave = _tabTestatePrecontiPortingService?.FromDbToDtoInsertScontrinoNonFiscale(dueKeyWrapper);
                if (scontrinoNonFiscaleDtoSave == null)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestatePreconti"));
                    // The -1 marker is written through the general id update, the same call the
                    // pre-bill branch uses, not through the receipt-specific one.
                    _tabTestatePrecontiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                    return false;
                }

                // Uses the non-fiscal receipt codes, so a receipt never takes the pre-bill type
                // and reason pair.
                SovrascriviTipoDocumentoCausaleDocumentoScontrinoNonFiscale(scontrinoNonFiscaleDtoSave);

                RestRequest request = new RestRequest("/api/SoggettiIndirizzi", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // The link key is built from the receipt's subject id with the customer service's
                // format string, as in the pre-bill branch.
                request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_tabClientiPortingService.ChiaveRaccordo, scontrinoNonFiscaleDtoSave?.SoggettoId)}')", ParameterType.QueryString);
                QueryResultDto<SoggettoIndirizzoDto> resultDtoSoggIndirizzo = SendRequestForQueryResult<SoggettoIndirizzoDto>(request, dueKeyWrapper);
                if (resultDtoSoggIndirizzo != null && resultDtoSoggIndirizzo.Items?.FirstOrDefault()?.Id is not null)
                {
                    scontrinoNonFiscaleDtoSave.SoggettoIndirizzoId = resultDtoSoggIndirizzo?.Items?.FirstOrDefault()?.Id;
                }

                // A new request again, so the address filter is not sent with the receipt POST.
                request = new RestRequest("/api/ScontriniNonFiscali", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(scontrinoNonFiscaleDtoSave);

                // Same reading of the reply as for pre-bills: an empty code means success, and
                // IndexUnique means the receipt already exists in the cloud.
                VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<ScontrinoNonFiscaleDto> dtoApiResponse = SendRequestForApiResponse<ScontrinoNonFiscaleDto>(request, dueKeyWrapper);

                if (dtoApiResponse.result_code == "IndexUnique")
                {
                    if (dtoApiResponse?.data?.Id is null)
                    {
                        throw new FwkException(nameof(FwkUserMessage.IdRecordDuplicatoNonPresente), FwkUserMessage.IdRecordDuplicatoNonPresente);
                    }
                    dueKeyWrapper.IdCloud = dtoApiResponse?.data?.Id.Value;
                    // Saved in the receipt id column, which ExecutePut reads through
                    // GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale. Writing to the other
                    // column would send ExecutePut back to insert.
                    _tabTestatePrecontiPortingService?.AggiornaIdCloudDueScontrinoNonFiscale(dueKeyWrapper);
                    ExecutePut(dueKeyWrapper);
                    return true;
                }

                if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
                {
                    tabTestatePreconti tabTestatePreconti = _tabTestatePrecontiPortingService?.GetRecordDue(dueKeyWrapper);
                    // Receipt errors are handled with the same bill book logic, using the bill
                    // book of the shared header row.
                    return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, tabTestatePreconti?.Bollettario, _tabBollettariPortingService);

                }
                else
                {
                    if (dtoApiResponse?.data?.Id != null)
                    {
                        dueKeyWrapper.IdCloud = dtoApiResponse.data.Id.Value;
                        _tabTestatePrecontiPortingService?.AggiornaIdCloudDueScontrinoNonFiscale(dueKeyWrapper);
                    }
                }
            }


            // Reached after a successful insert of either kind, whether or not an id came back.
            return true;
        }

        /// <summary>
        /// Returns ExecutePost's result when no cloud id is stored, false when the row cannot be
        /// read, the result of ManageErrorsSezionale when a result code comes back, and true
        /// otherwise. The customer address lookup is not repeated here, so SoggettoIndirizzoId is
        /// whatever FromDbToDtoUpdate sets.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The kind is checked again on every call, so an update that falls back to insert
            // takes the same branch in ExecutePost as long as the row has not changed.
            if (_tabTestatePrecontiPortingService.IsPreconto(dueKeyWrapper.IntKeys[0]))
            {
                // Without a stored cloud id there is nothing to update, so this falls back to
                // insert. ExecutePost can come back here on IndexUnique, but only once the id has
                // been saved, so this does not loop.
                long? idPreconto = _tabTestatePrecontiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
                if (!idPreconto.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // The update uses its own mapping method, which is separate from the one used for
                // insert.
                PrecontoDtoSave precontoDtoSave = _tabTestatePrecontiPortingService.FromDbToDtoUpdate(dueKeyWrapper);
                if (precontoDtoSave == null)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestatePreconti"));
                    // Unlike insert, a missing record on update logs and returns without marking
                    // the record as discarded.
                    return false;
                }

                SovrascriviTipoDocumentoCausaleDocumentoPreconto(precontoDtoSave);

                // The stored cloud id goes into the path: for example, id 57 gives PUT
                // /api/Preconti/57.
                RestRequest request = new RestRequest($"/api/Preconti/{idPreconto}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddJsonBody(precontoDtoSave);

                // Only a non-empty result_code is acted on. The reply data is not read, and no id
                // is written back after an update.
                VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<PrecontoDto> dtoApiResponse = SendRequestForApiResponse<PrecontoDto>(request, dueKeyWrapper);
                // Any code, IndexUnique included, is handled as a bill book error here.
                if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
                {
                    tabTestatePreconti tabTestatePreconti = _tabTestatePrecontiPortingService?.GetRecordDue(dueKeyWrapper);
                    return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, tabTestatePreconti?.Bollettario, _tabBollettariPortingService);
                }

            }
            else
            {
                // The receipt update reads the receipt cloud id column. A row with only a pre-bill
                // id would still be treated as having no id here.
                long? idScontrinononfiscale = _tabTestatePrecontiPortingService?.GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale(dueKeyWrapper);
                if (!idScontrinononfiscale.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // The receipt update mapping. A null result is logged and false is returned,
                // without the -1 marker.
                ScontrinoNonFiscaleDtoSave scontrinoNonFiscaleDtoSave = _tabTestatePrecontiPortingService.FromDbToDtoUpdateScontrinoNonFiscale(dueKeyWrapper);
                if (scontrinoNonFiscaleDtoSave == null)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestatePreconti"));
                    return false;
                }

                SovrascriviTipoDocumentoCausaleDocumentoScontrinoNonFiscale(scontrinoNonFiscaleDtoSave);

                // For example, a receipt with cloud id 912 is sent as PUT
                // /api/ScontriniNonFiscali/912.
                RestRequest request = new RestRequest($"/api/ScontriniNonFiscali/{idScontrinononfiscale}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddJsonBody(scontrinoNonFiscaleDtoSave);

                VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<ScontrinoNonFiscaleDto> dtoApiResponse = SendRequestForApiResponse<ScontrinoNonFiscaleDto>(request, dueKeyWrapper);
                // Error handling matches the pre-bill update, using the bill book of the same
                // header row.
                if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
                {
                    tabTestatePreconti tabTestatePreconti = _tabTestatePrecontiPortingService?.GetRecordDue(dueKeyWrapper);
                    return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, tabTestatePreconti?.Bollettario, _tabBollettariPortingService);
                }

            }




            // Reached after a successful update of either kind.
            return true;
        }

        /// <summary>
        /// The local row does not say which kind of document it was, so the delete is sent to both
        /// endpoints with the same link key.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first key is used. Any further keys in the wrapper are ignored by the
            // delete.
            int intKey = dueKeyWrapper.IntKeys[0];

            RestRequest requestPreconto = new RestRequest("/api/Preconti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The link key is the table service's ChiaveRaccordo pattern formatted with the local
            // id, sent as a chiaveRaccordo query parameter rather than a cloud id in the path, so
            // no stored id is needed to delete.
            requestPreconto.AddParameter("chiaveRaccordo", string.Format(_tabTestatePrecontiPortingService.ChiaveRaccordo, intKey), ParameterType.QueryString);
            // The reply is not inspected here, so the second request is sent whatever the first
            // one returned, unless the base SendRequest throws.
            base.SendRequest(requestPreconto, dueKeyWrapper);

            // Holds the same value as intKey, so both requests carry the same link key.
            int chiaveRaccordoScontrinoNonFiscale = dueKeyWrapper.IntKeys[0];

            RestRequest requestScontrinoNonFiscale = new RestRequest("/api/ScontriniNonFiscali", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Same pattern and value as the pre-bill request, so both endpoints receive an
            // identical chiaveRaccordo.
            requestScontrinoNonFiscale.AddParameter("chiaveRaccordo", string.Format(_tabTestatePrecontiPortingService.ChiaveRaccordo, chiaveRaccordoScontrinoNonFiscale), ParameterType.QueryString);
            // The receipt delete is sent after the pre-bill delete, and nothing is returned to the
            // caller.
            base.SendRequest(requestScontrinoNonFiscale, dueKeyWrapper);
            
        }

        /// <summary>
        /// AllTables processes every configured id and returns null. The two change-tracking types
        /// return the list of changes they processed. Any other type returns null without doing
        /// anything.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    {
                        // A new table service is created for this run rather than using the field.
                        // Both are built from the same option identifier.
                        TabTestatePrecontiPortingService tabTestatePrecontiPortingService = new TabTestatePrecontiPortingService(_optionManagerIdentifier);
                        // The query is the one configured for this table name in the AllTables
                        // list. If no entry matches, null is passed to GetAllId.
                        string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                        // A full refresh sends every id returned by the configured query through
                        // the update path, which inserts records that have no cloud id yet.
                        foreach (DueKeyWrapper DueKeyWrapper in tabTestatePrecontiPortingService.GetAllId(query))
                        {
                            // The change record passed here is built in place and carries only the
                            // operation U, so every id is handled as a modification.
                            base.ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, DueKeyWrapper);
                        }
                        break;
                    }
                // Both change-tracking types share this branch, and the porting type is passed on
                // to the change query and to each wrapper.
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    {
                        // Reads the pending changes for this table according to the requested
                        // type. The list's Count is used at once, so a null list would throw here.
                        List<TabTestatePrecontiChangeTracking> tabTestatePrecontiChangeTrackingTable = ChangeTrackingPortingService.GetChangededTable<TabTestatePrecontiChangeTracking>(tabellaDue, cloudPortingType);
                        // The count of tracked changes is kept for progress reporting before any
                        // of them is processed.
                        ChangeTrackingTotaleModificheEntita = tabTestatePrecontiChangeTrackingTable.Count;
                        foreach (TabTestatePrecontiChangeTracking TabTestatePrecontiChangeTracking in tabTestatePrecontiChangeTrackingTable)
                        {
                            // Each change's idTestata becomes the single key. The porting type is
                            // copied so that the related-entity import can pass it to the services
                            // it calls.
                            base.ExecuteAction(tabellaDue, TabTestatePrecontiChangeTracking, new DueKeyWrapper() { IntKeys = new int[] { TabTestatePrecontiChangeTracking.idTestata }, CloudPortingType = cloudPortingType });
                        }
                        // The list is returned after every change has been handled, so the caller
                        // receives the same rows that were processed.
                        return tabTestatePrecontiChangeTrackingTable;
                    }
            }
            // Reached after the AllTables loop, and for any porting type that no case handles.
            return null;
        }
        /// <summary>
        /// Records this document refers to are uploaded first, so the cloud ids are there when the
        /// header is written. Lines and coupon work come next, and payments come last.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            // A header that is missing locally stops the import with false, so nothing related to
            // it is sent.
            tabTestatePreconti tabTestatePreconti = _tabTestatePrecontiPortingService.GetRecordDue(dueKeyWrapper);

            // Returns false before any related record is sent, so the caller can tell that the
            // header itself was missing.
            if (tabTestatePreconti == null)
            {
                return false;
            }

            //porting Cliente
            if (tabTestatePreconti.IdCliente != null && tabTestatePreconti.IdCliente != 0)
            {
                // A zero id is treated like null, so no customer upload happens. The result of
                // ExecuteImportEntity is not checked, and the header upload goes ahead whatever it
                // returned.
                TabClientiPortingRestService tabClientiPortingRestService = new TabClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabClientiPortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdCliente.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Sale
            if (tabTestatePreconti.IdSala != null && tabTestatePreconti.IdSala != 0)
            {
                // The room reference is uploaded with the same porting type as the header, and
                // only for a non-zero id.
                PIZTabSalePortingRestService pIZTabSalePortingRestService = new PIZTabSalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pIZTabSalePortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdSala.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Tavolo
            if (tabTestatePreconti.IdTavolo != null && tabTestatePreconti.IdTavolo != 0)
            {
                // The table reference follows the room, and is also skipped for a null or zero id.
                PIZTabTavoliPortingRestService pIZTabTavoliPortingRestService = new PIZTabTavoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pIZTabTavoliPortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdTavolo.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Cassa
            if (tabTestatePreconti.Cassa != null && tabTestatePreconti.Cassa != 0)
            {
                // Cassa holds the till number, uploaded through the till service when it is
                // non-zero.
                TabCassePortingRestService tabCassePortingRestService = new TabCassePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabCassePortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.Cassa.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Operatore
            if (tabTestatePreconti.IdUtenteCreazione != null && tabTestatePreconti.IdUtenteCreazione != 0)
            {
                // The creating user is uploaded through the users service as the operator of the
                // document.
                TabUtentiPortingRestService tabUtentiPortingRestService = new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabUtentiPortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdUtenteCreazione.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Pony
            if (tabTestatePreconti.IdPony != null && tabTestatePreconti.IdPony != 0)
            {
                // The delivery reference is uploaded only when present and non-zero.
                PIZTabPonyPortingRestService pIZTabPonyPortingRestService = new PIZTabPonyPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pIZTabPonyPortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdPony.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Tessera
            if (tabTestatePreconti.IdTessera != null && tabTestatePreconti.IdTessera != 0 && OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale)
            {
                // The card is uploaded only when the loyalty engine option is set to local. With
                // the online engine the card is not sent from here, even when IdTessera is set.
                TabFidelityTesserePortingRestService tabFidelityTesserePortingRestService = new TabFidelityTesserePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabFidelityTesserePortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdTessera.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //porting Comanda
            if (tabTestatePreconti.IdComanda != null && tabTestatePreconti.IdComanda != 0)
            {
                // The order reference is the last record uploaded before the header itself is
                // written.
                PIZTabMiniComandePortingRestService pIZTabMiniComandePortingRestService = new PIZTabMiniComandePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pIZTabMiniComandePortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { tabTestatePreconti.IdComanda.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType});
            }
            //update tabTestePreconti in due
            ExecutePut(dueKeyWrapper);

            // Line ids are read from the local table for this header. A null or empty list skips
            // the line upload, and the loyalty pass below reads the ids again.
            List<int> idTabDettaglioPrecontiFromIdTestata = _tabTestatePrecontiPortingService.GetIdTabDettaglioPrecontiFromIdTestata(dueKeyWrapper);
            if (idTabDettaglioPrecontiFromIdTestata != null && idTabDettaglioPrecontiFromIdTestata.Any())
            {
                string idTabDettaglioPrecontiFromIdTestataConcat = String.Join(",", idTabDettaglioPrecontiFromIdTestata);
                // Only lines of this header that have pending tracked changes are sent; lines with
                // no change are not sent again.
                List<TabDettaglioPrecontiChangeTracking> listDettaglioPreconti = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabDettaglioPrecontiChangeTracking>("tabDettaglioPreconti", $"IdDettaglio IN ({idTabDettaglioPrecontiFromIdTestataConcat})");
                if (listDettaglioPreconti != null && listDettaglioPreconti.Any())
                {
                    // One line service is shared by all changed lines of this header.
                    TabDettaglioPrecontiPortingRestService tabDettaglioPrecontiPortingRestService = new TabDettaglioPrecontiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    foreach (var item in listDettaglioPreconti)
                    {
                        // Each line is passed with its own change record, so its tracked operation
                        // goes to ExecuteAction, and its id becomes the single key.
                        tabDettaglioPrecontiPortingRestService.ExecuteAction("tabDettaglioPreconti", item, new DueKeyWrapper { IntKeys = new int[] { item.IdDettaglio }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                    }
                }
            }

            // Declared outside the branches and overwritten for each line, so after the loops it
            // holds the last line read.
            PrecontoDettaglioDtoSave dato = null;
            // Three option combinations are handled: both online, loyalty only online, and coupons
            // only online. When neither option selects the online engine, no loyalty or coupon
            // call is made, and the method goes straight on to payments.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro &&
                OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro)
            {
                // Both loyalty and coupon steps are skipped only when both flags are already set;
                // otherwise the record is reloaded and each step below re-checks its own flag, so
                // a step that already ran is not sent again.
                if (!(tabTestatePreconti.Zefiro_IsTransazioneFidelityEseguita && tabTestatePreconti.Zefiro_IsTransazioneCouponEseguita))
                {
                    // The record is read again after ExecutePut and after the lines were ported,
                    // so the flags and cloud ids used below reflect what those steps wrote.
                    tabTestatePreconti = _tabTestatePrecontiPortingService.GetRecordDue(dueKeyWrapper);
                    //Fix Per valuta vuota in due
                    if (String.IsNullOrEmpty(tabTestatePreconti.Valuta))
                    {
                        // An empty currency is replaced with the euro sign before the currency
                        // table lookup, so such headers resolve through that entry instead of the
                        // fallback id.
                        tabTestatePreconti.Valuta = "€";
                    }
                    // The currency is matched by its symbol in the local currency table; when no
                    // match or no cloud id is found, the id falls back to 1.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == tabTestatePreconti.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1;
                    // The confirmation starts empty. Prize article ids, prize rule ids and the
                    // sale lines that count toward the loyalty total are added while the lines are
                    // read below.
                    ConfermaTransazioneFidelityConPrecontoDtoSave confermaTransazioneFidelityConPrecontoDtoSave = new ConfermaTransazioneFidelityConPrecontoDtoSave
                    {
                        GuidDocumento = tabTestatePreconti.GuidDocumento.ToString(),
                        CodiceTesseraFidelity = tabTestatePreconti.CodiceTessera,
                        ArticoliPremioIds = new List<long>(),
                        CouponRegolePremioIds = new List<long>(),
                        PrecontoDtoSave = new DocumentoSaldoFidelityDtoSave
                        {
                            ValutaId = valutaId,
                            DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
                        }
                    };

                    // The spending-coupon request carries the pre-bill cloud id, or the receipt id
                    // when the row has none. For example, IdCloud null and
                    // IdCloudScontrinoNonFiscale 40 give PrecontoId 40.
                    CouponEmettibiliSpesaObject emettiCouponSpesaObject = new CouponEmettibiliSpesaObject
                    {
                        PiattaformaEmissioneCouponType = PiattaformaEmissioneCouponType.PuntoCassa,
                        PrecontoId = tabTestatePreconti.IdCloud ?? tabTestatePreconti.IdCloudScontrinoNonFiscale,
                        MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                        SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                        Documento = new DocumentoCouponObject
                        {
                            ValutaId = valutaId,
                            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
                        }
                    };

                    // Manual coupons to issue, one entry for each line whose rule is of the manual
                    // type.
                    List<CouponEmettibiliManualeObject> listEmettiCouponManualeObject = new List<CouponEmettibiliManualeObject>();
                    // Gift-card coupons to issue, one entry for each line whose rule is of the
                    // gift-card type.
                    List<CouponEmettibiliGiftCardObject> listEmettiCouponGiftCardObject = new List<CouponEmettibiliGiftCardObject>();
                    // Loyalty prize coupons, built with the manual coupon object type, one entry
                    // for each prize line with a positive rule id.
                    List<CouponEmettibiliManualeObject> listEmettiCouponFidelityObject = new List<CouponEmettibiliManualeObject>();
                    // Line ids are read again here, after the line upload above.
                    List<int> idTabDettaglioPrecontiFromIdTestataToUpdate = _tabTestatePrecontiPortingService.GetIdTabDettaglioPrecontiFromIdTestata(dueKeyWrapper);
                    // Each redemption is paired with its local line id, so the line's redemption
                    // flag can be written once its call succeeds.
                    List<Tuple<int, CouponRiscossioneObject>> listCouponRiscossioneObject = new List<Tuple<int, CouponRiscossioneObject>>();
                    if (idTabDettaglioPrecontiFromIdTestataToUpdate != null && idTabDettaglioPrecontiFromIdTestataToUpdate.Any())
                    {
                        foreach (var item in idTabDettaglioPrecontiFromIdTestataToUpdate)
                        {
                            // Each line is read through the insert mapping only to get its fields.
                            // A line that cannot be mapped leaves dato null, and reading
                            // IsPremioFidelity would then throw.
                            dato = _tabDettaglioPrecontiPortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new int[] { item } });
                            // Loyalty prize lines are not part of the spending total: a prize
                            // coupon rule adds the rule id, and any other prize adds the article
                            // id found through the product.
                            if (dato.IsPremioFidelity)
                            {
                                // A prize line with a positive rule id becomes one prize coupon to
                                // issue and is listed among the prize rule ids of the
                                // confirmation.
                                if (dato.CouponRegolaId is not null && dato.CouponRegolaId > 0)
                                {
                                    // NumeroCouponDaGenerare is 1, so a prize line issues one
                                    // coupon whatever its quantity.
                                    listEmettiCouponFidelityObject.Add(new CouponEmettibiliManualeObject
                                    {
                                        CouponRegolaId = dato.CouponRegolaId,
                                        MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                                        SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                        NumeroCouponDaGenerare = 1
                                    });
                                    // The HasValue check above makes Value safe here.
                                    confermaTransazioneFidelityConPrecontoDtoSave.CouponRegolePremioIds.Add(dato.CouponRegolaId.Value);
                                }
                                else
                                {
                                    //INIZIO Recupero articolo relativo a ProdottoId falso
                                    RestRequest request = new RestRequest("/api/Prodotti", Method.GET)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = NewtonsoftJsonSerializer.Default
                                    };

                                    // The product is queried by its cloud id. For example,
                                    // ProdottoId 321 gives the filter Id EqualTo ('321').
                                    request.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", dato.ProdottoId.Value), ParameterType.QueryString);

                                    // The cloud article id is looked up by product id because the
                                    // confirmation expects article ids for prizes, not product
                                    // ids. A product that is missing stops the whole import with
                                    // an exception.
                                    ProdottoDto prodottoDto = SendRequestForQueryResult<ProdottoDto>(request, dueKeyWrapper).Items.FirstOrDefault();
                                    // Reached when the query returns no items. The exception ends
                                    // the whole import before the confirmation or any coupon is
                                    // sent.
                                    if (prodottoDto is null)
                                    {
                                        throw new FwkException("-999", $"Prodotto non trovato in Zefiro. Id: {dato.ProdottoId.Value}");
                                    }
                                    //FINE Recupero articolo relativo a ProdottoId falso

                                    confermaTransazioneFidelityConPrecontoDtoSave.ArticoliPremioIds.Add(prodottoDto.ArticoloId);
                                }
                            }
                            else if (dato is not null && dato.CouponRegolaId is not null && dato.CouponRegolaId > 0)
                            {
                                // The rule is fetched by id through the inherited helper, and its
                                // coupon type decides which issue list the line goes to.
                                var couponRegolaDto = RecuperaCouponRegola(dato.CouponRegolaId.Value);
                                // A rule that cannot be found is not issued, but the line still
                                // counts toward the loyalty total.
                                if (couponRegolaDto != null)
                                {
                                    // Only gift-card and manual rule types are issued. A rule of
                                    // any other type is not added to a list, but the line is still
                                    // added to the loyalty total below.
                                    if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponGiftCard)
                                    {
                                        listEmettiCouponGiftCardObject.Add(new CouponEmettibiliGiftCardObject
                                        {
                                            CouponRegolaId = dato.CouponRegolaId,
                                            MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                                            SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                            CodiceCouponManuale = dato.CodiceBarcodeBuono,
                                            NumeroCouponDaGenerare = 1
                                        });
                                    }
                                    else if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponManuale)
                                    {
                                        listEmettiCouponManualeObject.Add(new CouponEmettibiliManualeObject
                                        {
                                            CouponRegolaId = dato.CouponRegolaId,
                                            MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                                            SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                            CodiceCouponManuale = dato.CodiceBarcodeBuono,
                                            NumeroCouponDaGenerare = 1
                                        });
                                    }
                                }

                                // A coupon line is added to the loyalty total but not to the
                                // spending-coupon document, so it does not count toward coupons
                                // earned on spending.
                                confermaTransazioneFidelityConPrecontoDtoSave.PrecontoDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                {
                                    ProdottoId = dato.ProdottoId,
                                    Quantita = dato.Quantita,
                                    TotalePrezzoRigaConScontoConImposta = dato.TotalePrezzoRigaConScontoConImposta
                                });

                            }
                            else
                            {
                                // A line that gives back a coupon is held for redemption instead
                                // of being counted as a sale line, and only while its redemption
                                // flag is still unset, so a coupon is not redeemed twice on a
                                // later run.
                                if (dato is not null && dato.Zefiro_IsRientroCoupon && !dato.Zefiro_IsBruciaturaCouponEseguita && !String.IsNullOrEmpty(dato.CodiceBarcodeBuono))
                                {
                                    // The local line id, not a cloud id, is kept in the tuple
                                    // because the redemption flag is written to the local line
                                    // row.
                                    listCouponRiscossioneObject.Add(new Tuple<int, CouponRiscossioneObject>(item, new CouponRiscossioneObject
                                    {
                                        CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>
                                        {
                                            new CodiceCouponImportoDaUtilizzareObject
                                             {
                                                 // The barcode scanned on the line and the amount to
                                                 // use are sent as a single code-and-amount pair for
                                                 // this redemption.
                                                 CodiceCoupon = dato.CodiceBarcodeBuono,
                                                 ImportoDaUtilizzare = dato.Zefiro_ImportoCouponDaBruciare
                                             }
                                        },
                                        SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                        IsBruciaCoupon = true,
                                        MagazzinoId = tabTestatePreconti.IdCloudMagazzino
                                    }));
                                }
                                else
                                {
                                    // A plain sale line goes into both documents: the loyalty
                                    // confirmation total and the spending-coupon document.
                                    confermaTransazioneFidelityConPrecontoDtoSave.PrecontoDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                    {
                                        ProdottoId = dato.ProdottoId,
                                        Quantita = dato.Quantita,
                                        TotalePrezzoRigaConScontoConImposta = dato.TotalePrezzoRigaConScontoConImposta
                                    });

                                    emettiCouponSpesaObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject
                                    {
                                        ProdottoId = dato.ProdottoId,
                                        Quantita = dato.Quantita,
                                        TotalePrezzoRigaConScontoConImposta = dato.TotalePrezzoRigaConScontoConImposta
                                    });
                                }
                            }
                        }
                    }

                    // The loyalty confirmation is sent only when the bill has a card code and has
                    // not been confirmed yet. The flag is written after a successful reply, so a
                    // failure throws and leaves it unset for the next run.
                    if (!String.IsNullOrEmpty(tabTestatePreconti.CodiceTessera) && !tabTestatePreconti.Zefiro_IsTransazioneFidelityEseguita)
                    {
                        // The confirmation is posted to the loyalty endpoint for pre-bills,
                        // carrying the card code, the document guid, the prize ids and the sale
                        // lines.
                        RestRequest request = new RestRequest("/api/Fidelities/ConfermaTransazione/Preconto", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        request.AddJsonBody(confermaTransazioneFidelityConPrecontoDtoSave);

                        // This send takes no wrapper. A non-empty result_code in the reply means
                        // the confirmation failed.
                        var resultDto = SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(request);
                        if (!string.IsNullOrEmpty(resultDto.result_code))
                        {
                            // The throw leaves the loyalty flag unset and stops the coupon and
                            // redemption steps for this call.
                            throw new FwkException("-999", resultDto.error_message);
                        }
                        else
                        {
                            // On success the reply data is logged as JSON.
                            WriteDoubleLogInfo(JsonConvert.SerializeObject(resultDto.data));
                        }
                        // The flag is written by the local header id, so the next run skips the
                        // confirmation for this bill.
                        _tabTestatePrecontiPortingService.AggiornaIsTransazioneFidelityEseguitaDue(tabTestatePreconti.IdTestata, true);
                    }

                    // All coupon issues for this bill share one flag, written after the last call.
                    // If a call fails partway, a later run repeats the issues that had already
                    // gone through.
                    if (!tabTestatePreconti.Zefiro_IsTransazioneCouponEseguita)
                    {
                        // The spending-coupon issue is called even when the document has no lines,
                        // for example when every line was a prize or a coupon.
                        EmettiCouponSpesa(emettiCouponSpesaObject);
                        if (listEmettiCouponFidelityObject.Any())
                        {
                            foreach (var item in listEmettiCouponFidelityObject)
                            {
                                // Issue order is spending coupon, then prize coupons, then manual
                                // coupons, then gift cards. A throw at any point leaves the shared
                                // coupon flag unset.
                                EmettiCouponFidelity(item);
                            }
                        }
                        if (listEmettiCouponManualeObject.Any())
                        {
                            foreach (var item in listEmettiCouponManualeObject)
                            {
                                // Each manual coupon is issued in its own call, one for each
                                // qualifying line.
                                EmettiCouponManualeFidelity(item);
                            }
                        }
                        if (listEmettiCouponGiftCardObject.Any())
                        {
                            foreach (var item in listEmettiCouponGiftCardObject)
                            {
                                // Each gift card is issued in its own call, carrying the line
                                // barcode as its manual code.
                                EmettiCouponGiftCardFidelity(item);
                            }
                        }
                        // Written only after every issue call has returned without throwing.
                        _tabTestatePrecontiPortingService.AggiornaIsTransazioneCouponEseguitaDue(tabTestatePreconti.IdTestata, true);
                    }

                    // Redemptions run after issuing and reuse the spending document built from the
                    // sale lines. Each redeemed line gets its own flag, so only those still
                    // pending are retried.
                    foreach (var item in listCouponRiscossioneObject)
                    {
                        // Each redemption takes the same document instance, so every item points
                        // to one shared set of details.
                        item.Item2.Documento = emettiCouponSpesaObject.Documento;
                        // If the redemption throws, the line's flag stays unset and any later
                        // redemptions in the list are not attempted.
                        RiscossioneCoupon(item.Item2);
                        // The flag is keyed by the local line id from the tuple, so a line is
                        // marked only after its own call.
                        _tabTestatePrecontiPortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(item.Item1, true);
                    }
                }
            }
            else if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro &&
                OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale)
            {
                // Loyalty only: prize lines with a coupon rule are left out entirely, and coupon
                // returns or lines with a barcode are not counted in the total.
                if (!tabTestatePreconti.Zefiro_IsTransazioneFidelityEseguita)
                {
                    // The header is reloaded after the header and line uploads, so the card code
                    // and flags read below come from the current row.
                    tabTestatePreconti = _tabTestatePrecontiPortingService.GetRecordDue(dueKeyWrapper);
                    //Fix Per valuta vuota in due
                    if (String.IsNullOrEmpty(tabTestatePreconti.Valuta))
                    {
                        tabTestatePreconti.Valuta = "€";
                    }
                    // Same currency lookup as in the first branch: the first cloud id found for
                    // the symbol, or 1 when none is found.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == tabTestatePreconti.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1;

                    // The confirmation is built as in the first branch, but no spending-coupon
                    // document and no issue lists are prepared.
                    ConfermaTransazioneFidelityConPrecontoDtoSave confermaTransazioneFidelityConPrecontoDtoSave = new ConfermaTransazioneFidelityConPrecontoDtoSave
                    {
                        GuidDocumento = tabTestatePreconti.GuidDocumento.ToString(),
                        CodiceTesseraFidelity = tabTestatePreconti.CodiceTessera,
                        ArticoliPremioIds = new List<long>(),
                        CouponRegolePremioIds = new List<long>(),
                        PrecontoDtoSave = new DocumentoSaldoFidelityDtoSave
                        {
                            ValutaId = valutaId,
                            DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
                        }
                    };

                    // Line ids are read again after the line upload, as in the first branch.
                    List<int> idTabDettaglioPrecontiFromIdTestataToUpdate = _tabTestatePrecontiPortingService.GetIdTabDettaglioPrecontiFromIdTestata(dueKeyWrapper);
                    if (idTabDettaglioPrecontiFromIdTestataToUpdate != null && idTabDettaglioPrecontiFromIdTestataToUpdate.Any())
                    {
                        foreach (var item in idTabDettaglioPrecontiFromIdTestataToUpdate)
                        {
                            dato = _tabDettaglioPrecontiPortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new int[] { item } });
                            // A prize line that has a rule is neither looked up nor counted, so it
                            // adds nothing to the confirmation.
                            if (dato.IsPremioFidelity)
                            {
                                if (dato.CouponRegolaId is null || dato.CouponRegolaId <= 0)
                                {
                                    //INIZIO Recupero articolo relativo a ProdottoId falso
                                    RestRequest request = new RestRequest("/api/Prodotti", Method.GET)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = NewtonsoftJsonSerializer.Default
                                    };

                                    request.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", dato.ProdottoId.Value), ParameterType.QueryString);

                                    // A product missing from the query stops the import with an
                                    // exception, as in the first branch.
                                    ProdottoDto prodottoDto = SendRequestForQueryResult<ProdottoDto>(request, dueKeyWrapper).Items.FirstOrDefault();
                                    if (prodottoDto is null)
                                    {
                                        throw new FwkException("-999", $"Prodotto non trovato in Zefiro. Id: {dato.ProdottoId.Value}");
                                    }
                                    //FINE Recupero articolo relativo a ProdottoId falso

                                    confermaTransazioneFidelityConPrecontoDtoSave.ArticoliPremioIds.Add(prodottoDto.ArticoloId);
                                }
                            }
                            else if (dato is not null && !dato.Zefiro_IsRientroCoupon && String.IsNullOrEmpty(dato.CodiceBarcodeBuono))
                            {
                                // For example, a line with barcode "" and no coupon return is
                                // counted. A line with a barcode, or one marked as a coupon
                                // return, is left out.
                                confermaTransazioneFidelityConPrecontoDtoSave.PrecontoDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                {
                                    ProdottoId = dato.ProdottoId,
                                    Quantita = dato.Quantita,
                                    TotalePrezzoRigaConScontoConImposta = dato.TotalePrezzoRigaConScontoConImposta
                                });
                            }
                        }
                    }

                    // The header was reloaded above, so this check reads the flag as it is stored
                    // now.
                    if (!String.IsNullOrEmpty(tabTestatePreconti.CodiceTessera) && !tabTestatePreconti.Zefiro_IsTransazioneFidelityEseguita)
                    {
                        RestRequest request = new RestRequest("/api/Fidelities/ConfermaTransazione/Preconto", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        request.AddJsonBody(confermaTransazioneFidelityConPrecontoDtoSave);

                        // A non-empty result_code is treated as a failure and thrown, so the flag
                        // below is not written.
                        var resultDto = SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(request);
                        if (!string.IsNullOrEmpty(resultDto.result_code))
                        {
                            throw new FwkException("-999", resultDto.error_message);
                        }
                        else
                        {
                            WriteDoubleLogInfo(JsonConvert.SerializeObject(resultDto.data));
                        }
                        // Marks the loyalty step done for this header, keyed by IdTestata.
                        _tabTestatePrecontiPortingService.AggiornaIsTransazioneFidelityEseguitaDue(tabTestatePreconti.IdTestata, true);
                    }
                }
            }
            else if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale &&
                 OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro)
            {
                // Coupons-only branch: the loyalty confirmation is not built and no loyalty call
                // is made.
                if (!tabTestatePreconti.Zefiro_IsTransazioneCouponEseguita)
                {
                    // The reload picks up the cloud ids written by the header upload, which the
                    // spending-coupon request uses as PrecontoId.
                    tabTestatePreconti = _tabTestatePrecontiPortingService.GetRecordDue(dueKeyWrapper);
                    //Fix Per valuta vuota in due
                    if (String.IsNullOrEmpty(tabTestatePreconti.Valuta))
                    {
                        tabTestatePreconti.Valuta = "€";
                    }
                    // Same currency resolution as the other branches: the symbol is matched in the
                    // local table, with 1 as the fallback id.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == tabTestatePreconti.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1;

                    // Built as in the first branch, falling back to the receipt id when the
                    // pre-bill id is null.
                    CouponEmettibiliSpesaObject emettiCouponSpesaObject = new CouponEmettibiliSpesaObject
                    {
                        PiattaformaEmissioneCouponType = PiattaformaEmissioneCouponType.PuntoCassa,
                        PrecontoId = tabTestatePreconti.IdCloud ?? tabTestatePreconti.IdCloudScontrinoNonFiscale,
                        MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                        SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                        Documento = new DocumentoCouponObject
                        {
                            ValutaId = valutaId,
                            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
                        }
                    };

                    List<CouponEmettibiliManualeObject> listEmettiCouponManualeObject = new List<CouponEmettibiliManualeObject>();
                    List<CouponEmettibiliGiftCardObject> listEmettiCouponGiftCardObject = new List<CouponEmettibiliGiftCardObject>();
                    List<CouponEmettibiliManualeObject> listEmettiCouponFidelityObject = new List<CouponEmettibiliManualeObject>();
                    List<int> idTabDettaglioPrecontiFromIdTestataToUpdate = _tabTestatePrecontiPortingService.GetIdTabDettaglioPrecontiFromIdTestata(dueKeyWrapper);
                    List<Tuple<int, CouponRiscossioneObject>> listCouponRiscossioneObject = new List<Tuple<int, CouponRiscossioneObject>>();
                    if (idTabDettaglioPrecontiFromIdTestataToUpdate != null && idTabDettaglioPrecontiFromIdTestataToUpdate.Any())
                    {
                        foreach (var item in idTabDettaglioPrecontiFromIdTestataToUpdate)
                        {
                            dato = _tabDettaglioPrecontiPortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new int[] { item } });
                            // Coupons only: prize lines are ignored, and a coupon line whose rule
                            // cannot be found is skipped with continue, so it is not added to the
                            // spending document.
                            if (!dato.IsPremioFidelity)
                            {
                                // A line with a positive rule id is sorted by rule type. Any other
                                // line is checked as a redemption or added as a spending line
                                // below.
                                if (dato.CouponRegolaId.HasValue && dato.CouponRegolaId > 0)
                                {
                                    var couponRegolaDto = RecuperaCouponRegola(dato.CouponRegolaId.Value);
                                    if (couponRegolaDto == null)
                                    {
                                        // With continue, the line is not added to any issue list
                                        // nor to the spending document.
                                        continue;
                                    }

                                    if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponGiftCard)
                                    {
                                        listEmettiCouponGiftCardObject.Add(new CouponEmettibiliGiftCardObject
                                        {
                                            CouponRegolaId = dato.CouponRegolaId,
                                            MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                                            SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                            CodiceCouponManuale = dato.CodiceBarcodeBuono,
                                            NumeroCouponDaGenerare = 1
                                        });
                                    }
                                    else if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponManuale)
                                    {
                                        listEmettiCouponManualeObject.Add(new CouponEmettibiliManualeObject
                                        {
                                            CouponRegolaId = dato.CouponRegolaId,
                                            MagazzinoId = tabTestatePreconti.IdCloudMagazzino,
                                            SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                            CodiceCouponManuale = dato.CodiceBarcodeBuono,
                                            NumeroCouponDaGenerare = 1
                                        });
                                    }
                                }
                                else
                                {
                                    // A redemption is queued only for a coupon-return line that
                                    // has a barcode and whose redemption flag is still unset.
                                    if (dato.Zefiro_IsRientroCoupon && !dato.Zefiro_IsBruciaturaCouponEseguita && !String.IsNullOrEmpty(dato.CodiceBarcodeBuono))
                                    {
                                        listCouponRiscossioneObject.Add(new Tuple<int, CouponRiscossioneObject>(item, new CouponRiscossioneObject
                                        {
                                            CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>
                                        {
                                            new CodiceCouponImportoDaUtilizzareObject
                                             {
                                                 CodiceCoupon = dato.CodiceBarcodeBuono,
                                                 ImportoDaUtilizzare = dato.Zefiro_ImportoCouponDaBruciare
                                             }
                                        },
                                            SoggettoId = tabTestatePreconti.IdCloudSoggetto,
                                            IsBruciaCoupon = true,
                                            MagazzinoId = tabTestatePreconti.IdCloudMagazzino
                                        }));
                                    }
                                    else
                                    {
                                        // Only plain sale lines reach the spending document in
                                        // this branch.
                                        emettiCouponSpesaObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject
                                        {
                                            ProdottoId = dato.ProdottoId,
                                            Quantita = dato.Quantita,
                                            TotalePrezzoRigaConScontoConImposta = dato.TotalePrezzoRigaConScontoConImposta
                                        });
                                    }
                                }
                            }
                        }
                    }

                    // The record was reloaded just above, so this check also picks up a flag set
                    // by a run that ended after the outer check was read.
                    if (!tabTestatePreconti.Zefiro_IsTransazioneCouponEseguita)
                    {
                        // As in the first branch, the spending issue is called even when no line
                        // was added.
                        EmettiCouponSpesa(emettiCouponSpesaObject);
                        if (listEmettiCouponFidelityObject.Any())
                        {
                            foreach (var item in listEmettiCouponFidelityObject)
                            {
                                EmettiCouponFidelity(item);
                            }
                        }
                        if (listEmettiCouponManualeObject.Any())
                        {
                            foreach (var item in listEmettiCouponManualeObject)
                            {
                                EmettiCouponManualeFidelity(item);
                            }
                        }
                        if (listEmettiCouponGiftCardObject.Any())
                        {
                            foreach (var item in listEmettiCouponGiftCardObject)
                            {
                                EmettiCouponGiftCardFidelity(item);
                            }
                        }
                        // Written after all issue calls for this header have returned.
                        _tabTestatePrecontiPortingService.AggiornaIsTransazioneCouponEseguitaDue(tabTestatePreconti.IdTestata, true);
                    }

                    // Redemptions run only after the coupon flag was written, and each one reuses
                    // the spending document.
                    foreach (var item in listCouponRiscossioneObject)
                    {
                        item.Item2.Documento = emettiCouponSpesaObject.Documento;
                        // A throw here leaves this line and any later ones unmarked for the next
                        // run.
                        RiscossioneCoupon(item.Item2);
                        // Keyed by the local line id kept in the tuple.
                        _tabTestatePrecontiPortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(item.Item1, true);
                    }
                }
            }

            // Payment ids for this header are read from the local table. A null or empty list
            // skips the payment upload.
            List<int> idTabPagamentiPrecontiFromIdTestata = _tabTestatePrecontiPortingService.GetIdTabPagamentiPrecontiFromIdTestata(dueKeyWrapper);
            if (idTabPagamentiPrecontiFromIdTestata != null && idTabPagamentiPrecontiFromIdTestata.Any())
            {
                // For example, payments 3 and 4 give the filter id IN (3,4).
                string idTabPagamentiPrecontiFromIdTestataConcat = String.Join(",", idTabPagamentiPrecontiFromIdTestata);
                // Payments go last, after lines and coupon work, and as with lines only the
                // entries with tracked changes are sent.
                List<TabPagamentiPrecontiChangeTracking> listPagamentiPreconti = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabPagamentiPrecontiChangeTracking>("tabPagamentiPreconti", $"id IN ({idTabPagamentiPrecontiFromIdTestataConcat})");
                if (listPagamentiPreconti != null && listPagamentiPreconti.Any())
                {
                    // One payment service is shared by all changed payments of this header.
                    TabPagamentiPrecontiPortingRestService tabPagamentiPrecontiPortingRestService = new TabPagamentiPrecontiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    foreach (var item in listPagamentiPreconti)
                    {
                        // Each payment is passed with its change record, and its id becomes the
                        // single key.
                        tabPagamentiPrecontiPortingRestService.ExecuteAction("tabPagamentiPreconti", item, new DueKeyWrapper { IntKeys = new int[] { item.Id }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                    }
                }
            }

            // Returns true once every step has run. A failure in the loyalty or coupon calls ends
            // the method with an exception instead of a false return.
            return true;
        }

        /// <summary>
        /// Looks up the document type and reason pair for pre-bills through the reason code "PRSC"
        /// and the type code "preconto"; when the pair is not found, the DTO keeps its value.
        /// </summary>
        private void SovrascriviTipoDocumentoCausaleDocumentoPreconto(PrecontoDtoSave precontoDtoSave)
        {
            // The first reason whose code matches is taken from the options loaded at start-up.
            var causaleDocumentoPreconto = _optionManagerIdentifier.CausaliDocumentiDto.FirstOrDefault(x => x.Codice == "PRSC");
            // The first document type whose code matches is taken in the same way.
            var tipoDocumentoPreconto = _optionManagerIdentifier.TipiDocumentiDto.FirstOrDefault(x => x.Codice == "preconto");
            // The pair must match both the reason id and the type id. If several pairs match, the
            // first one is used.
            var tipoDocumentoCausaleDocumentoPreconto = _optionManagerIdentifier.TipiDocumentiCausaliDocumentiDto.FirstOrDefault(x => x.CausaleDocumentoId == causaleDocumentoPreconto.Id && x.TipoDocumentoId == tipoDocumentoPreconto.Id);
            if (tipoDocumentoCausaleDocumentoPreconto is not null && tipoDocumentoCausaleDocumentoPreconto.Id.HasValue)
            {
                // Replaces whatever TipoDocumentoCausaleDocumentoId the mapping set, for both
                // insert and update, since both paths call this method.
                precontoDtoSave.TipoDocumentoCausaleDocumentoId = tipoDocumentoCausaleDocumentoPreconto.Id.Value;
            }
        }

        /// <summary>
        /// Same as the pre-bill version, using the codes "SNF" and "scontrinononfiscale".
        /// </summary>
        private void SovrascriviTipoDocumentoCausaleDocumentoScontrinoNonFiscale(ScontrinoNonFiscaleDtoSave scontrinoNonFiscaleDtoSave)
        {
            // Same lookup as the pre-bill version: the first reason with the receipt code.
            var causaleDocumentoScontrinoNonFiscale = _optionManagerIdentifier.CausaliDocumentiDto.FirstOrDefault(x => x.Codice == "SNF");
            // The first document type with the receipt type code.
            var tipoDocumentoScontrinoNonFiscale = _optionManagerIdentifier.TipiDocumentiDto.FirstOrDefault(x => x.Codice == "scontrinononfiscale");
            // Matched on both ids, with the first matching pair used.
            var tipoDocumentoCausaleDocumentoScontrinoNonFiscale = _optionManagerIdentifier.TipiDocumentiCausaliDocumentiDto.FirstOrDefault(x => x.CausaleDocumentoId == causaleDocumentoScontrinoNonFiscale.Id && x.TipoDocumentoId == tipoDocumentoScontrinoNonFiscale.Id);
            if (tipoDocumentoCausaleDocumentoScontrinoNonFiscale is not null && tipoDocumentoCausaleDocumentoScontrinoNonFiscale.Id.HasValue)
            {
                // Overwrites the mapped value only when a pair with an id was found. Otherwise the
                // DTO is left unchanged.
                scontrinoNonFiscaleDtoSave.TipoDocumentoCausaleDocumentoId = tipoDocumentoCausaleDocumentoScontrinoNonFiscale.Id.Value;
            }
        }
    }
}
