/*
 * Uploads receipt and pre-bill header rows from the local database to a remote REST API, choosing
 * per row between the /api/Scontrini and /api/Preconti endpoints. ExecutePost and ExecutePut read
 * the row through TabTestateScontriniPortingService, resolve the fidelity card id and the customer
 * address with GET lookups, send the DTO, and write the returned cloud id back to the row. The two
 * methods call each other when a duplicate is reported or no cloud id is stored yet.
 * ExecutePorting feeds rows into the base ExecuteAction, either from a configured full-table query
 * or from change tracking. ExecuteImportRelatedEntity imports the referenced entities, then the
 * header, then its detail rows, then runs the remote fidelity and coupon steps chosen by two
 * engine options, and finally pushes payments. Flags on the local header and detail rows record
 * which remote steps have completed, and reruns skip those steps.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Coupon.CouponRegola;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.Preconto;
using VelroVel.Cloud.Core.Dto.Documenti.Scontrino;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object.Coupon;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Each public override is an entry point that the base upload service drives. All of them
    /// share the four table services that the constructor builds, and the base members
    /// _optionManagerIdentifier and _inizializzazioneServiceInstance.
    /// </summary>
    public class TabTestateScontriniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads header rows, maps them to scontrino or preconto DTOs, and writes cloud ids and
        /// transaction flags back to the local table. Nearly every method here goes through it.
        /// </summary>
        private readonly TabTestateScontriniPortingService _tabTestateScontriniPortingService;
        /// <summary>
        /// Used here only for its ChiaveRaccordo format string. That string turns a local customer
        /// id into the link key used to find the customer's address remotely.
        /// </summary>
        private readonly TabClientiPortingService _tabClientiPortingService;
        /// <summary>
        /// Maps detail rows into ScontrinoDettaglio save DTOs during the fidelity and coupon passes
        /// of ExecuteImportRelatedEntity.
        /// </summary>
        private readonly TabDettaglioScontriniPortingService _tabDettaglioScontriniPortingService;
        /// <summary>
        /// Only handed to ManageErrorsSezionale, together with the failing header's Bollettario,
        /// whenever the remote API returns an error code.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;

        /// <summary>
        /// All four table services are built from the same optionManagerIdentifier that the base
        /// class receives, so they read one shared configuration.
        /// </summary>
        public TabTestateScontriniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
        : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabTestateScontriniPortingService = new TabTestateScontriniPortingService(optionManagerIdentifier);
            _tabClientiPortingService = new TabClientiPortingService(optionManagerIdentifier);
            _tabDettaglioScontriniPortingService = new TabDettaglioScontriniPortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Creates the remote document for one header, whose local id is the first int key. The
        /// receipt and pre-bill branches mirror each other step for step. Returns false when the
        /// local row cannot be mapped or when ManageErrorsSezionale reports a failure. Returns true
        /// otherwise, including the case where the response carries neither an error code nor an
        /// id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first key is consulted. Any row not classified as a receipt is handled as a
            // pre-bill; there is no third case.
            if (_tabTestateScontriniPortingService.IsScontrino(dueKeyWrapper.IntKeys[0]))
            {
                // scontrino
                var scontrinoDtoSave = _tabTestateScontriniPortingService?.FromDbToDtoInsert(dueKeyWrapper);
                // A null DTO means the row could not be read for insert. The change is logged and
                // dropped rather than retried.
                if (scontrinoDtoSave == null)
                {
                    // The discard message carries the local header id and the table name, so the
                    // dropped change can be traced in the log.
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateScontrini"));
                    // Writes IdCloud -1 for this key set through a new wrapper. The caller's
                    // wrapper keeps its own IdCloud unchanged.
                    _tabTestateScontriniPortingService?.AggiornaIdCloudDue(new DueKeyWrapper() { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                    return false;
                }

                // fidelity - inizio
                ValorizzaFidelityId(scontrinoDtoSave);
                // fidelity - fine

                // temporaneo - inizio
                SovrascriviTipoDocumentoCausaleDocumentoScontrino(scontrinoDtoSave);
                // temporaneo - fine

                var restRequest = new RestRequest("/api/SoggettiIndirizzi", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The filter matches remote addresses whose ChiaveRaccordo equals the customer
                // link key. That key is built by formatting the DTO's SoggettoId into the customer
                // service's ChiaveRaccordo pattern.
                restRequest.AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_tabClientiPortingService.ChiaveRaccordo, scontrinoDtoSave?.SoggettoId)}')", ParameterType.QueryString);
                // Passing the current wrapper ties any logging in the base call to this header. A
                // null or empty result simply leaves the address as mapped.
                var soggettoIndirizzoResult = SendRequestForQueryResult<SoggettoIndirizzoDto>(restRequest, dueKeyWrapper);

                // Only the first returned address is used. When none matches, SoggettoIndirizzoId
                // keeps whatever value FromDbToDtoInsert gave it.
                if (soggettoIndirizzoResult?.Items?.FirstOrDefault()?.Id != null)
                    scontrinoDtoSave.SoggettoIndirizzoId = soggettoIndirizzoResult?.Items?.FirstOrDefault()?.Id;

                // A new request object replaces the address query, so its $filter parameter does
                // not carry over into the POST.
                restRequest = new RestRequest("/api/Scontrini", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                restRequest.AddJsonBody(scontrinoDtoSave);
                // Remote failures arrive in result_code, not as exceptions. The branches below
                // test in order for a duplicate, then any other error, then success with an id.
                var restResponse = SendRequestForApiResponse<ScontrinoDto>(restRequest, dueKeyWrapper);
                // IndexUnique means the document already exists remotely. The id in the response
                // belongs to that existing record; the row adopts it and then pushes its current
                // data as an update.
                if (restResponse.result_code == "IndexUnique")
                {
                    // Without an id the duplicate cannot be linked to the local row, so the upload
                    // stops with an exception instead of posting again.
                    if (restResponse?.data?.Id == null)
                        throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                    dueKeyWrapper.IdCloud = restResponse?.data?.Id;
                    // ExecutePut reads the cloud id back through GetIdCloudFromChiaveTabellaDue
                    // and falls back to ExecutePost when it finds none. The id is therefore
                    // recorded before that call is made.
                    _tabTestateScontriniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    // The update's own result is ignored. The duplicate case always ends by
                    // returning true.
                    ExecutePut(dueKeyWrapper);
                    return true;
                }
                else if (!string.IsNullOrEmpty(restResponse?.result_code))
                {
                    // The header is reread only to obtain its Bollettario for the sectional error
                    // handling.
                    var tabTestateScontrini = _tabTestateScontriniPortingService?.GetRecordDue(dueKeyWrapper);
                    // The return value comes entirely from ManageErrorsSezionale, given the code,
                    // the remote message and the bollettario.
                    return ManageErrorsSezionale(restResponse.result_code, restResponse.error_message, tabTestateScontrini?.Bollettario, _tabBollettariPortingService);
                }
                else if (restResponse?.data?.Id != null)
                {
                    // On success the new remote id is stored in the wrapper and on the local row.
                    // Later changes then find it and go through ExecutePut.
                    dueKeyWrapper.IdCloud = restResponse?.data?.Id;
                    _tabTestateScontriniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            else
            {
                // preconto
                var precontoDtoSave = _tabTestateScontriniPortingService?.FromDbToDtoInsertPreconto(dueKeyWrapper);
                // Pre-bill branch. It follows the same flow as the receipt branch but uses
                // Preconto DTOs, the /api/Preconti endpoint and the Preconto id writer on success.
                if (precontoDtoSave == null)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateScontrini"));
                    _tabTestateScontriniPortingService?.AggiornaIdCloudDue(new DueKeyWrapper() { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                    return false;
                }

                // fidelity - inizio
                ValorizzaFidelityId(precontoDtoSave);
                // fidelity - fine

                // temporaneo - inizio
                SovrascriviTipoDocumentoCausaleDocumentoPreconto(precontoDtoSave);
                // temporaneo - fine

                var restRequest = new RestRequest("/api/SoggettiIndirizzi", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The same address lookup as for receipts, keyed by the pre-bill's SoggettoId.
                restRequest.AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_tabClientiPortingService.ChiaveRaccordo, precontoDtoSave?.SoggettoId)}')", ParameterType.QueryString);
                var soggettoIndirizzoResult = SendRequestForQueryResult<SoggettoIndirizzoDto>(restRequest, dueKeyWrapper);

                if (soggettoIndirizzoResult?.Items?.FirstOrDefault()?.Id != null)
                    precontoDtoSave.SoggettoIndirizzoId = soggettoIndirizzoResult?.Items?.FirstOrDefault()?.Id;

                restRequest = new RestRequest("/api/Preconti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                restRequest.AddJsonBody(precontoDtoSave);
                var restResponse = SendRequestForApiResponse<PrecontoDto>(restRequest, dueKeyWrapper);
                // A duplicate pre-bill is adopted the same way: the existing id is stored first,
                // then the row is pushed with an update.
                if (restResponse.result_code == "IndexUnique")
                {
                    if (restResponse?.data?.Id == null)
                        throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                    dueKeyWrapper.IdCloud = restResponse?.data?.Id;
                    // Stored through the Preconto writer, which matches the
                    // GetIdCloudFromChiaveTabellaDuePreconto lookup that ExecutePut uses for
                    // pre-bills.
                    _tabTestateScontriniPortingService?.AggiornaIdCloudDuePreconto(dueKeyWrapper);
                    ExecutePut(dueKeyWrapper);
                    return true;
                }
                else if (!string.IsNullOrEmpty(restResponse?.result_code))
                {
                    var tabTestateScontrini = _tabTestateScontriniPortingService?.GetRecordDue(dueKeyWrapper);
                    return ManageErrorsSezionale(restResponse.result_code, restResponse.error_message, tabTestateScontrini?.Bollettario, _tabBollettariPortingService);
                }
                else if (restResponse?.data?.Id != null)
                {
                    dueKeyWrapper.IdCloud = restResponse?.data?.Id;
                    _tabTestateScontriniPortingService?.AggiornaIdCloudDuePreconto(dueKeyWrapper);
                }
            }

            // Reached after a successful create, or when the response had neither an error code
            // nor an id.
            return true;
        }

        /// <summary>
        /// Updates the remote document for one header, or turns into ExecutePost when no cloud id
        /// is stored for the row. ExecutePost itself calls this method after adopting a duplicate,
        /// having first written the id. Returns false only when the local row is missing or when
        /// ManageErrorsSezionale says so.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Classified again here because this method is also reached directly from
            // ExecutePorting and ExecuteImportRelatedEntity, not only from ExecutePost.
            if (_tabTestateScontriniPortingService.IsScontrino(dueKeyWrapper.IntKeys[0]))
            {
                // scontrino
                var idCloud = _tabTestateScontriniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
                // No stored cloud id means the document was never created remotely, so the update
                // becomes an insert.
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                // Unlike the insert path, a missing row here only logs and returns false. No -1
                // marker is written.
                var scontrinoDtoSave = _tabTestateScontriniPortingService.FromDbToDtoUpdate(dueKeyWrapper);
                if (scontrinoDtoSave == null)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateScontrino"));
                    return false;
                }

                // fidelity - inizio
                ValorizzaFidelityId(scontrinoDtoSave);
                // fidelity - fine

                // temporaneo - inizio
                SovrascriviTipoDocumentoCausaleDocumentoScontrino(scontrinoDtoSave);
                // temporaneo - fine

                var restRequest = new RestRequest(string.Format($"/api/Scontrini/{idCloud}"), Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The cloud id goes into the URL path and the full DTO goes in the body.
                restRequest.AddJsonBody(scontrinoDtoSave);

                // The current wrapper is passed so the base class can relate the response to this
                // header.
                var restResponse = SendRequestForApiResponse<ScontrinoDto>(restRequest, dueKeyWrapper);
                // Any non-empty result_code, IndexUnique included, goes to ManageErrorsSezionale.
                // The update path has no duplicate handling of its own.
                if (!string.IsNullOrEmpty(restResponse?.result_code))
                {
                    var tabTestateScontrini = _tabTestateScontriniPortingService?.GetRecordDue(dueKeyWrapper);
                    return ManageErrorsSezionale(restResponse.result_code, restResponse.error_message, tabTestateScontrini?.Bollettario, _tabBollettariPortingService);
                }
            }
            else
            {
                // preconto
                var idCloud = _tabTestateScontriniPortingService?.GetIdCloudFromChiaveTabellaDuePreconto(dueKeyWrapper);
                // Pre-bill ids are read with the Preconto variant. A missing id leads to
                // ExecutePost, which classifies the row again before inserting.
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                // Mapped with the update variant of the pre-bill mapper. A null result is logged
                // and the method returns false.
                var precontoDtoSave = _tabTestateScontriniPortingService.FromDbToDtoUpdatePreconto(dueKeyWrapper);
                if (precontoDtoSave == null)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateScontrino"));
                    return false;
                }

                // fidelity - inizio
                ValorizzaFidelityId(precontoDtoSave);
                // fidelity - fine

                var restRequest = new RestRequest(string.Format($"/api/Preconti/{idCloud}"), Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                restRequest.AddJsonBody(precontoDtoSave);

                // Sent to /api/Preconti/{id}. The response is checked the same way as for
                // receipts.
                var restResponse = SendRequestForApiResponse<PrecontoDto>(restRequest, dueKeyWrapper);
                if (!string.IsNullOrEmpty(restResponse?.result_code))
                {
                    var tabTestateScontrini = _tabTestateScontriniPortingService?.GetRecordDue(dueKeyWrapper);
                    return ManageErrorsSezionale(restResponse.result_code, restResponse.error_message, tabTestateScontrini?.Bollettario, _tabBollettariPortingService);
                }
            }

            // True after an update that returned no error code.
            return true;
        }

        /// <summary>
        /// Deletes by link key rather than by cloud id, and never reads any stored id. IsScontrino
        /// is not consulted, so every deleted header sends both a receipt delete and a pre-bill
        /// delete. Neither response is examined.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The local header id fills the placeholder of the header service's ChiaveRaccordo
            // format string.
            var idTestata = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/Scontrini", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Sent as a query-string parameter on the DELETE, not as a body.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabTestateScontriniPortingService.ChiaveRaccordo, idTestata), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);

            // The same key as above. The separate variable holds the same value and builds the
            // identical link key for the pre-bill endpoint.
            var idTestataPreconto = dueKeyWrapper.IntKeys[0];
            var restRequestPreconti = new RestRequest("/api/Preconti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequestPreconti.AddParameter("chiaveRaccordo", string.Format(_tabTestateScontriniPortingService.ChiaveRaccordo, idTestataPreconto), ParameterType.QueryString);
            SendRequest(restRequestPreconti, dueKeyWrapper);
        }

        /// <summary>
        /// Entry point for a porting run over this table. For AllTables it sends every id returned
        /// by the configured query as an update change and returns null. For the two
        /// change-tracking kinds it replays the tracked changes and returns their list. Any other
        /// kind does nothing and returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    // A separate service instance is built for the full scan instead of using the
                    // field.
                    var tabTestateScontriniPortingService = new TabTestateScontriniPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // equals the given table name.
                    var queryInfo = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    // Each id is paired with a change whose SYS_CHANGE_OPERATION is U and passed
                    // to the base ExecuteAction.
                    foreach (var id in tabTestateScontriniPortingService.GetAllId(queryInfo))
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    return null;
                case CloudPortingType.ChangeTracking:
                // Both change-tracking kinds fall through to the shared loop after the switch.
                case CloudPortingType.ChangeTrackingDocumenti:
                    break;
                default:
                    return null;
            }


            // Reads the tracked changes for the table and porting kind. Their count is published
            // in ChangeTrackingTotaleModificheEntita before any of them is processed.
            var tabTestataScontriniChangeList = ChangeTrackingPortingService.GetChangededTable<TabTestataScontriniChangeTracking>(tabellaDue, cloudPortingType);
            ChangeTrackingTotaleModificheEntita = tabTestataScontriniChangeList.Count;
            // Each change supplies only idTestata, which becomes the sole int key. The porting
            // kind is passed on in the wrapper.
            foreach (var tabTestataScontriniItem in tabTestataScontriniChangeList)
                ExecuteAction(tabellaDue, tabTestataScontriniItem, new VelroVel.Cloud.Porting.Services.Base.DueKeyWrapper() { IntKeys = new int[] { tabTestataScontriniItem.idTestata }, CloudPortingType = cloudPortingType });


            // The list is returned as object to the caller.
            return tabTestataScontriniChangeList;
        }

        /// <summary>
        /// Forces the pre-bill DTO onto the type-causale pair formed by causale PRSC and document
        /// type preconto, all looked up in cached configuration lists. Both entries must exist,
        /// because their Id is read without a null check. When the join row is missing or has no
        /// id, the mapped value is kept.
        /// </summary>
        private void SovrascriviTipoDocumentoCausaleDocumentoPreconto(PrecontoDtoSave precontoDtoSave)
        {
            var causaleDocumentoPreconto = _optionManagerIdentifier.CausaliDocumentiDto.FirstOrDefault(x => x.Codice == "PRSC");
            var tipoDocumentoPreconto = _optionManagerIdentifier.TipiDocumentiDto.FirstOrDefault(x => x.Codice == "preconto");
            // The join row must match both ids at once; the first match wins.
            var tipoDocumentoCausaleDocumentoPreconto = _optionManagerIdentifier.TipiDocumentiCausaliDocumentiDto.FirstOrDefault(x => x.CausaleDocumentoId == causaleDocumentoPreconto.Id && x.TipoDocumentoId == tipoDocumentoPreconto.Id);
            if (tipoDocumentoCausaleDocumentoPreconto != null)
            {
                if (tipoDocumentoCausaleDocumentoPreconto.Id.HasValue)
                    precontoDtoSave.TipoDocumentoCausaleDocumentoId = tipoDocumentoCausaleDocumentoPreconto.Id.Value;
            }
        }

        /// <summary>
        /// Receipt counterpart of the method above. It uses causale SF and document type
        /// scontrinofiscale, and has the same preconditions and fallbacks.
        /// </summary>
        private void SovrascriviTipoDocumentoCausaleDocumentoScontrino(ScontrinoDtoSave scontrinoDtoSave)
        {
            var causaleDocumentoScontrino = _optionManagerIdentifier.CausaliDocumentiDto.FirstOrDefault(x => x.Codice == "SF");
            var tipoDocumentoScontrino = _optionManagerIdentifier.TipiDocumentiDto.FirstOrDefault(x => x.Codice == "scontrinofiscale");
            var tipoDocumentoCausaleDocumentoScontrino = _optionManagerIdentifier.TipiDocumentiCausaliDocumentiDto.FirstOrDefault(x => x.CausaleDocumentoId == causaleDocumentoScontrino.Id && x.TipoDocumentoId == tipoDocumentoScontrino.Id);
            if (tipoDocumentoCausaleDocumentoScontrino != null)
            {
                if (tipoDocumentoCausaleDocumentoScontrino.Id.HasValue)
                    scontrinoDtoSave.TipoDocumentoCausaleDocumentoId = tipoDocumentoCausaleDocumentoScontrino.Id.Value;
            }
        }

        /// <summary>
        /// Turns the card code carried by the receipt DTO into the remote fidelity id with a
        /// filtered GET. An empty or null code leaves the DTO untouched. An unknown code is logged,
        /// and both code and id are cleared, so the document is saved without a card.
        /// </summary>
        private void ValorizzaFidelityId(ScontrinoDtoSave scontrinoDtoSave)
        {
            if (!string.IsNullOrEmpty(scontrinoDtoSave?.FidelityCodice))
            {
                var requestFidelity = new RestRequest(string.Format($"/api/Fidelities"), Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The code is inserted as-is between single quotes inside the EqualTo filter.
                requestFidelity.AddOrUpdateParameter("$filter", "Codice EqualTo ('" + scontrinoDtoSave?.FidelityCodice + "')", ParameterType.QueryString);
                // A null wrapper is passed here, whereas the address and product lookups pass the
                // current key.
                var resultFidelity = SendRequestForQueryResult<FidelityDto>(requestFidelity, null);
                var fidelityDto = resultFidelity?.Items?.FirstOrDefault();
                if (fidelityDto == null)
                {
                    // The log line is prefixed with -100 and names the card code that was not
                    // found.
                    WriteDoubleLogInfo(string.Format("{0} {1}", -100, string.Format("Nessuna fidelity trovata per il codice tessera {0}.", scontrinoDtoSave?.FidelityCodice)));
                    scontrinoDtoSave.FidelityCodice = null;
                    scontrinoDtoSave.FidelityId = null;
                }
                else
                {
                    // The first match supplies the id; the code stays as mapped.
                    scontrinoDtoSave.FidelityId = fidelityDto.Id;
                }
            }
        }

        /// <summary>
        /// Pre-bill overload, with the same logic applied to PrecontoDtoSave.
        /// </summary>
        private void ValorizzaFidelityId(PrecontoDtoSave precontoDtoSave)
        {
            if (!string.IsNullOrEmpty(precontoDtoSave?.FidelityCodice))
            {
                var requestFidelity = new RestRequest(string.Format($"/api/Fidelities"), Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                requestFidelity.AddOrUpdateParameter("$filter", "Codice EqualTo ('" + precontoDtoSave?.FidelityCodice + "')", ParameterType.QueryString);
                var resultFidelity = SendRequestForQueryResult<FidelityDto>(requestFidelity, null);
                var fidelityDto = resultFidelity?.Items?.FirstOrDefault();
                if (fidelityDto == null)
                {
                    WriteDoubleLogInfo(string.Format("{0} {1}", -100, string.Format("Nessuna fidelity trovata per il codice tessera {0}.", precontoDtoSave?.FidelityCodice)));
                    precontoDtoSave.FidelityCodice = null;
                    precontoDtoSave.FidelityId = null;
                }
                else
                {
                    precontoDtoSave.FidelityId = fidelityDto.Id;
                }
            }
        }

        /// <summary>
        /// Imports one header with everything around it, in a fixed order. First come the entities
        /// its non-zero id columns reference, then the header through ExecutePut, then its detail
        /// rows, then the remote fidelity and coupon steps selected by the two engine options, and
        /// last its payment rows. Returns false only when the header row cannot be read. Errors in
        /// the fidelity and coupon steps surface as exceptions.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            // This first read drives both the dependency imports and the done-flag checks that
            // gate the fidelity blocks below.
            var testataScontrino = _tabTestateScontriniPortingService?.GetRecordDue(dueKeyWrapper);
            if (testataScontrino == null)
                return false;

            // Null and zero both mean no reference. Each present id is imported through that
            // entity's own rest service, with the caller's porting kind, before the header is
            // sent.
            if (testataScontrino.IdCliente.HasValue && testataScontrino.IdCliente != 0)
            {
                var tabClientiPortingRestService = new TabClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabClientiPortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdCliente.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // Same pattern for IdSala, using the room service.
            if (testataScontrino.IdSala.HasValue && testataScontrino.IdSala != 0)
            {
                var pizTabSalePortingRestService = new PIZTabSalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pizTabSalePortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdSala.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // Same pattern for IdTavolo.
            if (testataScontrino.IdTavolo.HasValue && testataScontrino.IdTavolo != 0)
            {
                var pizTabTavoliPortingRestService = new PIZTabTavoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pizTabTavoliPortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdTavolo.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // Same pattern for IdCassa.
            if (testataScontrino.IdCassa.HasValue && testataScontrino.IdCassa != 0)
            {
                var tabCassePortingRestService = new TabCassePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabCassePortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdCassa.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // Same pattern for the creating user, IdUtenteCreazione.
            if (testataScontrino.IdUtenteCreazione.HasValue && testataScontrino.IdUtenteCreazione != 0)
            {
                var tabUtentiPortingRestService = new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabUtentiPortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdUtenteCreazione.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // Same pattern for IdPony.
            if (testataScontrino.IdPony.HasValue && testataScontrino.IdPony != 0)
            {
                var pizTabPonyPortingRestService = new PIZTabPonyPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pizTabPonyPortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdPony.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // The fidelity card is imported only when the fidelity engine option holds the
            // local-engine value.
            if (testataScontrino.IdFidelityCard.HasValue && testataScontrino.IdFidelityCard != 0 &&
                OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale)
            {
                var tabFidelityTesserePortingRestService = new TabFidelityTesserePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabFidelityTesserePortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdFidelityCard.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // Same pattern for IdComanda.
            if (testataScontrino.IdComanda.HasValue && testataScontrino.IdComanda != 0)
            {
                var pizTabMiniComandePortingRestService = new PIZTabMiniComandePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pizTabMiniComandePortingRestService.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { testataScontrino.IdComanda.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // The result is ignored. This creates or updates the header before its details and the
            // fidelity steps.
            ExecutePut(dueKeyWrapper);

            // Detail rows are pushed only after the header has been sent.
            var idTabDettaglioScontrinis = _tabTestateScontriniPortingService?.GetIdTabDettaglioScontriniFromIdTestata(dueKeyWrapper);
            // A null or empty list skips the detail upload.
            if (idTabDettaglioScontrinis != null && idTabDettaglioScontrinis.Any())
            {
                // The ids are joined into a comma list; for ids 5, 7 and 9 the condition below
                // becomes IdDettaglio IN (5,7,9).
                var idsAsString = string.Join(",", idTabDettaglioScontrinis);
                // Reads change-tracking rows for exactly those details, so each is sent with a
                // tracked operation instead of a synthetic one.
                var tabDettaglioScontrinis = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabDettaglioScontriniChangeTracking>("tabDettaglioScontrini", $"IdDettaglio IN ({idsAsString})");
                if (tabDettaglioScontrinis != null && tabDettaglioScontrinis.Any())
                {
                    var tabDettaglioScontriniPortingRestService = new TabDettaglioScontriniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    // Each detail is sent through its own service's ExecuteAction, keyed by its
                    // own IdDettaglio.
                    foreach (var tabDettaglioScontrini in tabDettaglioScontrinis)
                        tabDettaglioScontriniPortingRestService.ExecuteAction("tabDettaglioScontrini", tabDettaglioScontrini, new DueKeyWrapper() { IntKeys = new int[] { tabDettaglioScontrini.IdDettaglio }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                }
            }



            // fidelity - inizio
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro &&
                OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro)
            {
                // Both engines online. The block runs when either the fidelity transaction or the
                // coupon transaction is still unrecorded on the row read at the start.
                if (!testataScontrino.Zefiro_IsTransazioneFidelityEseguita || !testataScontrino.Zefiro_IsTransazioneCouponEseguita)
                {
                    // Reread so that values written by ExecutePut and the detail uploads, such as
                    // cloud ids, are current for the objects built below.
                    testataScontrino = _tabTestateScontriniPortingService.GetRecordDue(dueKeyWrapper);

                    // An empty currency defaults to the euro sign before the currency lookup.
                    if (String.IsNullOrEmpty(testataScontrino.Valuta))
                        testataScontrino.Valuta = "€";

                    // Takes the cloud id of the matching currency from the cached TabValuteDue
                    // list. When no currency matches, or the match has no cloud id, the value 1 is
                    // used.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == testataScontrino.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1;
                    // The fidelity confirmation body holds the document guid, the card code, and
                    // two prize lists plus balance lines that the detail loop fills.
                    var confermaTransazioneFidelityConScontrinoDtoSave = new ConfermaTransazioneFidelityConScontrinoDtoSave
                    {
                        GuidDocumento = testataScontrino.GuidScontrino.ToString(),
                        CodiceTesseraFidelity = testataScontrino.CodiceTessera,
                        ArticoliPremioIds = new List<long>(),
                        CouponRegolePremioIds = new List<long>(),
                        ScontrinoDtoSave = new DocumentoSaldoFidelityDtoSave
                        {
                            ValutaId = valutaId,
                            DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
                        }
                    };
                    // The spend-coupon request for the point of sale. Its document id is the
                    // receipt cloud id, or the pre-bill one when the receipt has none.
                    var emissioneCouponSpesaEmettibiliObject = new CouponEmettibiliSpesaObject
                    {
                        PiattaformaEmissioneCouponType = PiattaformaEmissioneCouponType.PuntoCassa,
                        ScontrinoId = testataScontrino.IdCloud ?? testataScontrino.IdCloudPreconto,
                        MagazzinoId = testataScontrino.IdCloudMagazzino,
                        SoggettoId = testataScontrino.IdCloudSoggetto,
                        Documento = new DocumentoCouponObject
                        {
                            ValutaId = valutaId,
                            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
                        }
                    };
                    // Manual coupons sold on lines, gathered here and emitted after the loop.
                    var emissioneCouponManualeFidelityEmettibiliObjects = new List<CouponEmettibiliManualeObject>();
                    // Gift-card coupons sold on lines, gathered here and emitted after the loop.
                    var emissioneCouponGiftCardFidelityEmettibiliObjects = new List<CouponEmettibiliGiftCardObject>();
                    // Renewal coupons for fidelity prizes that carry a coupon rule.
                    var emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects = new List<CouponEmettibiliManualeObject>();

                    // The detail ids are read again rather than reused from the earlier upload
                    // step.
                    var idTabDettaglioScontrinis1 = _tabTestateScontriniPortingService.GetIdTabDettaglioScontriniFromIdTestata(dueKeyWrapper);
                    // Each redemption keeps its detail id, so its done flag can be written for
                    // that line right after the call.
                    var riscossioneCouponObjectTuples = new List<Tuple<int, CouponRiscossioneObject>>();
                    if (idTabDettaglioScontrinis1 != null && idTabDettaglioScontrinis1.Any())
                    {
                        foreach (var idTabDettaglioScontrinis1Item in idTabDettaglioScontrinis1)
                        {
                            // Each detail is mapped with the insert mapper; only its coupon,
                            // prize, product, quantity and total fields are used below.
                            var scontrinoDettaglioDtoSave = _tabDettaglioScontriniPortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { idTabDettaglioScontrinis1Item } });

                            // Prize lines: with a coupon rule they queue one renewal coupon;
                            // without one, the prize is an article resolved from the product.
                            if (scontrinoDettaglioDtoSave.IsPremioFidelity)
                            {
                                // Premio fidelity
                                if (scontrinoDettaglioDtoSave.CouponRegolaId != null && scontrinoDettaglioDtoSave.CouponRegolaId > 0)
                                {
                                    // Emissione Coupon Manuale Fidelity Rinnovo
                                    emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects.Add(new CouponEmettibiliManualeObject
                                    {
                                        CouponRegolaId = scontrinoDettaglioDtoSave.CouponRegolaId,
                                        MagazzinoId = testataScontrino.IdCloudMagazzino,
                                        SoggettoId = testataScontrino.IdCloudSoggetto,
                                        NumeroCouponDaGenerare = 1
                                    });
                                    // The rule id is also reported to the fidelity confirmation as
                                    // a prize rule.
                                    confermaTransazioneFidelityConScontrinoDtoSave.CouponRegolePremioIds.Add(scontrinoDettaglioDtoSave.CouponRegolaId.Value);
                                }
                                else
                                {
                                    // The product is looked up remotely by id only to obtain its
                                    // ArticoloId.
                                    var restRequestProdotto = new RestRequest(string.Format($"/api/Prodotti"), Method.GET)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = NewtonsoftJsonSerializer.Default
                                    };
                                    restRequestProdotto.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", scontrinoDettaglioDtoSave.ProdottoId.Value), ParameterType.QueryString);
                                    // ProdottoId must have a value here, since .Value is read. The
                                    // first returned item is used.
                                    var prodottoResult = SendRequestForQueryResult<ProdottoDto>(restRequestProdotto, dueKeyWrapper).Items.FirstOrDefault();
                                    if (prodottoResult == null)
                                    {
                                        // A missing product stops the whole import with code -999,
                                        // before any fidelity or coupon call is sent.
                                        throw new FwkException((-999).ToString(), string.Format("Prodotto non trovato in Zefiro. Id: {0}", scontrinoDettaglioDtoSave.ProdottoId.Value));
                                    }
                                    else
                                    {
                                        // The article id, not the product id, goes into the prize
                                        // list.
                                        confermaTransazioneFidelityConScontrinoDtoSave.ArticoliPremioIds.Add(prodottoResult.ArticoloId);
                                    }
                                }
                            }
                            else
                            {
                                // Bruciatura Coupon
                                if (scontrinoDettaglioDtoSave != null)
                                {
                                    // A non-prize line with a coupon rule is a coupon sold on that
                                    // line. The rule's type chooses gift card or manual emission;
                                    // other types emit nothing, but the line still counts toward
                                    // the balance.
                                    if (scontrinoDettaglioDtoSave.CouponRegolaId != null && scontrinoDettaglioDtoSave.CouponRegolaId > 0)
                                    {
                                        // A null rule skips emission for this line.
                                        var couponRegola = RecuperaCouponRegola(scontrinoDettaglioDtoSave.CouponRegolaId.Value);
                                        if (couponRegola != null)
                                        {
                                            if (couponRegola.TipoCouponType == TipoCouponType.CouponGiftCard)
                                            {
                                                // Gift card: the line's barcode becomes the coupon
                                                // code, and one coupon is generated per line.
                                                emissioneCouponGiftCardFidelityEmettibiliObjects.Add(new CouponEmettibiliGiftCardObject
                                                {
                                                    CouponRegolaId = scontrinoDettaglioDtoSave.CouponRegolaId,
                                                    MagazzinoId = testataScontrino.IdCloudMagazzino,
                                                    SoggettoId = testataScontrino.IdCloudSoggetto,
                                                    CodiceCouponManuale = scontrinoDettaglioDtoSave.CodiceBarcodeBuono,
                                                    NumeroCouponDaGenerare = 1
                                                });
                                            }
                                            else if (couponRegola.TipoCouponType == TipoCouponType.CouponManuale)
                                            {
                                                // Manual coupon: same fields as the gift card,
                                                // queued for the manual emission call.
                                                emissioneCouponManualeFidelityEmettibiliObjects.Add(new CouponEmettibiliManualeObject
                                                {
                                                    CouponRegolaId = scontrinoDettaglioDtoSave.CouponRegolaId,
                                                    MagazzinoId = testataScontrino.IdCloudMagazzino,
                                                    SoggettoId = testataScontrino.IdCloudSoggetto,
                                                    CodiceCouponManuale = scontrinoDettaglioDtoSave.CodiceBarcodeBuono,
                                                    NumeroCouponDaGenerare = 1
                                                });
                                            }
                                        }

                                        // Added to the fidelity balance whether or not a coupon
                                        // was queued for it.
                                        confermaTransazioneFidelityConScontrinoDtoSave.ScontrinoDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                        {
                                            ProdottoId = scontrinoDettaglioDtoSave.ProdottoId,
                                            Quantita = scontrinoDettaglioDtoSave.Quantita,
                                            TotalePrezzoRigaConScontoConImposta = scontrinoDettaglioDtoSave.TotalePrezzoRigaConScontoConImposta
                                        });
                                    }
                                    else
                                    {
                                        // A line that returns a coupon, has a barcode and has no
                                        // burn recorded is queued for redemption. It is kept out
                                        // of both the fidelity balance and the spend document.
                                        if (scontrinoDettaglioDtoSave.Zefiro_IsRientroCoupon &&
                                            !scontrinoDettaglioDtoSave.Zefiro_IsBruciaturaCouponEseguita &&
                                            !string.IsNullOrEmpty(scontrinoDettaglioDtoSave.CodiceBarcodeBuono))
                                        {
                                            riscossioneCouponObjectTuples.Add(
                                                        new Tuple<int, CouponRiscossioneObject>(idTabDettaglioScontrinis1Item,
                                                            new CouponRiscossioneObject
                                                            {
                                                                CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>
                                                                        {
                                                                            new CodiceCouponImportoDaUtilizzareObject
                                                                            {
                                                                                // The amount to consume comes from the line's own
                                                                                // field.
                                                                                CodiceCoupon = scontrinoDettaglioDtoSave.CodiceBarcodeBuono,
                                                                                ImportoDaUtilizzare = scontrinoDettaglioDtoSave.Zefiro_ImportoCouponDaBruciare
                                                                            }
                                                                        },
                                                                SoggettoId = testataScontrino.IdCloudSoggetto,
                                                                IsBruciaCoupon = true,
                                                                MagazzinoId = testataScontrino.IdCloudMagazzino
                                                            })
                                                    );
                                        }
                                        else
                                        {
                                            // An ordinary line counts both in the fidelity balance
                                            // and in the spend document used for coupon emission.
                                            confermaTransazioneFidelityConScontrinoDtoSave.ScontrinoDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                            {
                                                ProdottoId = scontrinoDettaglioDtoSave.ProdottoId,
                                                Quantita = scontrinoDettaglioDtoSave.Quantita,
                                                TotalePrezzoRigaConScontoConImposta = scontrinoDettaglioDtoSave.TotalePrezzoRigaConScontoConImposta
                                            });

                                            // Bruciatura Coupon
                                            emissioneCouponSpesaEmettibiliObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject
                                            {
                                                ProdottoId = scontrinoDettaglioDtoSave.ProdottoId,
                                                Quantita = scontrinoDettaglioDtoSave.Quantita,
                                                TotalePrezzoRigaConScontoConImposta = scontrinoDettaglioDtoSave.TotalePrezzoRigaConScontoConImposta
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The fidelity confirmation is sent only while its flag is unset and only when
                    // the header has a card code.
                    if (!testataScontrino.Zefiro_IsTransazioneFidelityEseguita)
                    {
                        if (!String.IsNullOrEmpty(testataScontrino.CodiceTessera))
                        {
                            var restRequestConfermaTransazioneFidelity = new RestRequest(string.Format($"/api/Fidelities/ConfermaTransazione/Scontrino"), Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            restRequestConfermaTransazioneFidelity.AddJsonBody(confermaTransazioneFidelityConScontrinoDtoSave);
                            // Sent with the base SendRequest that takes no wrapper, unlike the
                            // document requests.
                            var restResponse = SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(restRequestConfermaTransazioneFidelity);
                            // Any error code aborts with -999 and the remote message. The flag
                            // stays unset, so the next import retries.
                            if (!string.IsNullOrEmpty(restResponse.result_code))
                            {
                                throw new FwkException((-999).ToString(), restResponse.error_message);
                            }
                            else
                            {
                                // On success the response data is logged as JSON.
                                WriteDoubleLogInfo(JsonConvert.SerializeObject(restResponse.data));
                                // The flag is written by local header id, so later imports skip
                                // this call.
                                _tabTestateScontriniPortingService.AggiornaIsTransazioneFidelityEseguitaDue(testataScontrino.IdTestata, true);
                            }
                        }
                    }

                    // Coupon emissions run in a fixed order: spend coupon, renewals, manual
                    // coupons, gift cards, and only then the flag. An exception anywhere leaves
                    // the flag unset, so a later import repeats the whole group.
                    if (!testataScontrino.Zefiro_IsTransazioneCouponEseguita)
                    {
                        // The spend request is sent even when no line was added to its document.
                        EmettiCouponSpesa(emissioneCouponSpesaEmettibiliObject);

                        if (emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects.Any())
                        {
                            foreach (var emissioneCouponManualeFidelityRinnovoCouponEmettibiliObject in emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects)
                            {
                                EmettiCouponFidelity(emissioneCouponManualeFidelityRinnovoCouponEmettibiliObject);
                            }
                        }

                        if (emissioneCouponManualeFidelityEmettibiliObjects.Any())
                        {
                            foreach (var emissioneCouponManualeFidelityEmettibiliObject in emissioneCouponManualeFidelityEmettibiliObjects)
                            {
                                EmettiCouponManualeFidelity(emissioneCouponManualeFidelityEmettibiliObject);
                            }
                        }

                        if (emissioneCouponGiftCardFidelityEmettibiliObjects.Any())
                        {
                            foreach (var emissioneCouponManualeFidelityEmettibiliObject in emissioneCouponGiftCardFidelityEmettibiliObjects)
                                EmettiCouponGiftCardFidelity(emissioneCouponManualeFidelityEmettibiliObject);
                        }

                        _tabTestateScontriniPortingService.AggiornaIsTransazioneCouponEseguitaDue(testataScontrino.IdTestata, true);
                    }


                    // Redemptions run outside the coupon flag check. Each line is kept from
                    // repeating by its own burn flag, which the detail loop tests.
                    foreach (var riscossioneCouponObjectTuple in riscossioneCouponObjectTuples)
                    {
                        // Every redemption carries the same spend document that the emission used.
                        riscossioneCouponObjectTuple.Item2.Documento = emissioneCouponSpesaEmettibiliObject.Documento;
                        RiscossioneCoupon(riscossioneCouponObjectTuple.Item2);

                        // The flag is written on the detail row id, so that line is not queued
                        // again on a rerun.
                        _tabTestateScontriniPortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(
                            riscossioneCouponObjectTuple.Item1,
                            true);
                    }
                }
            }

            // Fidelity online with coupons local: only the fidelity confirmation is built and
            // sent.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro &&
                OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale)
            {
                // Gated only by the fidelity flag of the first read.
                if (!testataScontrino.Zefiro_IsTransazioneFidelityEseguita)
                {
                    // Reread for current values, as in the block above.
                    testataScontrino = _tabTestateScontriniPortingService.GetRecordDue(dueKeyWrapper);

                    if (String.IsNullOrEmpty(testataScontrino.Valuta))
                        testataScontrino.Valuta = "€";

                    // The same currency lookup with fallback 1.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == testataScontrino.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1;
                    var confermaTransazioneFidelityConScontrinoDtoSave = new ConfermaTransazioneFidelityConScontrinoDtoSave
                    {
                        GuidDocumento = testataScontrino.GuidScontrino.ToString(),
                        CodiceTesseraFidelity = testataScontrino.CodiceTessera,
                        ArticoliPremioIds = new List<long>(),
                        CouponRegolePremioIds = new List<long>(),
                        ScontrinoDtoSave = new DocumentoSaldoFidelityDtoSave
                        {
                            ValutaId = valutaId,
                            DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
                        }
                    };

                    // The detail ids are read again for this mode.
                    var idTabDettaglioScontrinis1 = _tabTestateScontriniPortingService.GetIdTabDettaglioScontriniFromIdTestata(dueKeyWrapper);
                    if (idTabDettaglioScontrinis1 != null && idTabDettaglioScontrinis1.Any())
                    {
                        foreach (var idTabDettaglioScontrinis1Item in idTabDettaglioScontrinis1)
                        {
                            var scontrinoDettaglioDtoSave = _tabDettaglioScontriniPortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { idTabDettaglioScontrinis1Item } });

                            // In this mode a prize line counts only when it has no coupon rule;
                            // then its article id is resolved as above. Prize lines with a rule
                            // are ignored.
                            if (scontrinoDettaglioDtoSave.IsPremioFidelity)
                            {
                                // Premio fidelity
                                if (scontrinoDettaglioDtoSave.CouponRegolaId == null || scontrinoDettaglioDtoSave.CouponRegolaId <= 0)
                                {
                                    var restRequestProdotto = new RestRequest(string.Format($"/api/Prodotti"), Method.GET)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = NewtonsoftJsonSerializer.Default
                                    };
                                    // ProdottoId must have a value, as in the first block.
                                    restRequestProdotto.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", scontrinoDettaglioDtoSave.ProdottoId.Value), ParameterType.QueryString);
                                    var prodottoResult = SendRequestForQueryResult<ProdottoDto>(restRequestProdotto, dueKeyWrapper).Items.FirstOrDefault();
                                    if (prodottoResult == null)
                                    {
                                        // A missing product stops the import with code -999 before
                                        // the confirmation is sent.
                                        throw new FwkException((-999).ToString(), string.Format("Prodotto non trovato in Zefiro. Id: {0}", scontrinoDettaglioDtoSave.ProdottoId.Value));
                                    }
                                    else
                                    {
                                        confermaTransazioneFidelityConScontrinoDtoSave.ArticoliPremioIds.Add(prodottoResult.ArticoloId);
                                    }
                                }
                            }
                            else
                            {
                                // Bruciatura Coupon
                                if (scontrinoDettaglioDtoSave.Zefiro_IsRientroCoupon || 
                                    !String.IsNullOrEmpty(scontrinoDettaglioDtoSave.CodiceBarcodeBuono))
                                {
                                    // Lines that return a coupon or carry any barcode are left out
                                    // of the balance entirely in this mode.
                                    continue;
                                }

                                // All remaining non-prize lines count in the fidelity balance.
                                confermaTransazioneFidelityConScontrinoDtoSave.ScontrinoDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                {
                                    ProdottoId = scontrinoDettaglioDtoSave.ProdottoId,
                                    Quantita = scontrinoDettaglioDtoSave.Quantita,
                                    TotalePrezzoRigaConScontoConImposta = scontrinoDettaglioDtoSave.TotalePrezzoRigaConScontoConImposta
                                });
                            }
                        }
                    }

                    // Without a card code nothing is sent and the flag stays unset.
                    if (!String.IsNullOrEmpty(testataScontrino.CodiceTessera))
                    {
                        var restRequestConfermaTransazioneFidelity = new RestRequest(string.Format($"/api/Fidelities/ConfermaTransazione/Scontrino"), Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        restRequestConfermaTransazioneFidelity.AddJsonBody(confermaTransazioneFidelityConScontrinoDtoSave);
                        var restResponse = SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(restRequestConfermaTransazioneFidelity);
                        // Error handling matches the first block: throw on any code, otherwise log
                        // and set the flag.
                        if (!string.IsNullOrEmpty(restResponse.result_code))
                        {
                            throw new FwkException((-999).ToString(), restResponse.error_message);
                        }
                        else
                        {
                            WriteDoubleLogInfo(JsonConvert.SerializeObject(restResponse.data));
                            _tabTestateScontriniPortingService.AggiornaIsTransazioneFidelityEseguitaDue(testataScontrino.IdTestata, true);
                        }
                    }

                }
            }

            // Fidelity local with coupons online: only coupon emission and redemption run, gated
            // by the coupon flag.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale &&
               OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro)
            {
                if (!testataScontrino.Zefiro_IsTransazioneCouponEseguita)
                {
                    // Reread for current values, as in the other blocks.
                    testataScontrino = _tabTestateScontriniPortingService.GetRecordDue(dueKeyWrapper);

                    if (String.IsNullOrEmpty(testataScontrino.Valuta))
                        testataScontrino.Valuta = "€";

                    // The same currency lookup with fallback 1.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == testataScontrino.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1;
                    // The same spend-coupon request as in the first block.
                    var emissioneCouponSpesaEmettibiliObject = new CouponEmettibiliSpesaObject
                    {
                        PiattaformaEmissioneCouponType = PiattaformaEmissioneCouponType.PuntoCassa,
                        ScontrinoId = testataScontrino.IdCloud ?? testataScontrino.IdCloudPreconto,
                        MagazzinoId = testataScontrino.IdCloudMagazzino,
                        SoggettoId = testataScontrino.IdCloudSoggetto,
                        Documento = new DocumentoCouponObject
                        {
                            ValutaId = valutaId,
                            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
                        }
                    };

                    var emissioneCouponManualeFidelityEmettibiliObjects = new List<CouponEmettibiliManualeObject>();
                    var emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects = new List<CouponEmettibiliManualeObject>();
                    var emissioneCouponGiftCardFidelityEmettibiliObjects = new List<CouponEmettibiliGiftCardObject>();

                    // The detail ids are read again for this mode.
                    var idTabDettaglioScontrinis1 = _tabTestateScontriniPortingService.GetIdTabDettaglioScontriniFromIdTestata(dueKeyWrapper);
                    var riscossioneCouponObjectTuples = new List<Tuple<int, CouponRiscossioneObject>>();
                    if (idTabDettaglioScontrinis1 != null && idTabDettaglioScontrinis1.Any())
                    {
                        foreach (var idTabDettaglioScontrinis1Item in idTabDettaglioScontrinis1)
                        {
                            var scontrinoDettaglioDtoSave = _tabDettaglioScontriniPortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { idTabDettaglioScontrinis1Item } });

                            // Prize lines are skipped entirely in this mode. Fidelity renewals are
                            // never queued here, so that list stays empty.
                            if (!scontrinoDettaglioDtoSave.IsPremioFidelity)
                            {
                                // Bruciatura Coupon
                                if (scontrinoDettaglioDtoSave.CouponRegolaId != null && scontrinoDettaglioDtoSave.CouponRegolaId > 0)
                                {
                                    // Rule-type handling is the same as in the first block, but no
                                    // balance lines are collected.
                                    var couponRegola = RecuperaCouponRegola(scontrinoDettaglioDtoSave.CouponRegolaId.Value);
                                    if (couponRegola != null)
                                    {
                                        if (couponRegola.TipoCouponType == TipoCouponType.CouponGiftCard)
                                        {
                                            emissioneCouponGiftCardFidelityEmettibiliObjects.Add(new CouponEmettibiliGiftCardObject
                                            {
                                                CouponRegolaId = scontrinoDettaglioDtoSave.CouponRegolaId,
                                                MagazzinoId = testataScontrino.IdCloudMagazzino,
                                                SoggettoId = testataScontrino.IdCloudSoggetto,
                                                CodiceCouponManuale = scontrinoDettaglioDtoSave.CodiceBarcodeBuono,
                                                NumeroCouponDaGenerare = 1
                                            });
                                        }
                                        else if (couponRegola.TipoCouponType == TipoCouponType.CouponManuale)
                                        {
                                            emissioneCouponManualeFidelityEmettibiliObjects.Add(new CouponEmettibiliManualeObject
                                            {
                                                CouponRegolaId = scontrinoDettaglioDtoSave.CouponRegolaId,
                                                MagazzinoId = testataScontrino.IdCloudMagazzino,
                                                SoggettoId = testataScontrino.IdCloudSoggetto,
                                                CodiceCouponManuale = scontrinoDettaglioDtoSave.CodiceBarcodeBuono,
                                                NumeroCouponDaGenerare = 1
                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    // Same redemption criteria as in the first block.
                                    if (scontrinoDettaglioDtoSave.Zefiro_IsRientroCoupon &&
                                        !scontrinoDettaglioDtoSave.Zefiro_IsBruciaturaCouponEseguita &&
                                        !string.IsNullOrEmpty(scontrinoDettaglioDtoSave.CodiceBarcodeBuono))
                                    {
                                        riscossioneCouponObjectTuples.Add(
                                                    new Tuple<int, CouponRiscossioneObject>(idTabDettaglioScontrinis1Item,
                                                        new CouponRiscossioneObject
                                                        {
                                                            CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>
                                                                    {
                                                                        new CodiceCouponImportoDaUtilizzareObject
                                                                        {
                                                                            CodiceCoupon = scontrinoDettaglioDtoSave.CodiceBarcodeBuono,
                                                                            ImportoDaUtilizzare = scontrinoDettaglioDtoSave.Zefiro_ImportoCouponDaBruciare
                                                                        }
                                                                    },
                                                            SoggettoId = testataScontrino.IdCloudSoggetto,
                                                            IsBruciaCoupon = true,
                                                            MagazzinoId = testataScontrino.IdCloudMagazzino
                                                        })
                                                );
                                    }
                                    else
                                    {
                                        // Bruciatura Coupon
                                        emissioneCouponSpesaEmettibiliObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject
                                        {
                                            ProdottoId = scontrinoDettaglioDtoSave.ProdottoId,
                                            Quantita = scontrinoDettaglioDtoSave.Quantita,
                                            TotalePrezzoRigaConScontoConImposta = scontrinoDettaglioDtoSave.TotalePrezzoRigaConScontoConImposta
                                        });
                                    }
                                }
                            }
                        }
                    }

                    // Repeats the outer flag test, but against the reread row.
                    if (!testataScontrino.Zefiro_IsTransazioneCouponEseguita)
                    {
                        // Sent even with an empty document, as in the first block.
                        EmettiCouponSpesa(emissioneCouponSpesaEmettibiliObject);

                        if (emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects.Any())
                        {
                            foreach (var emissioneCouponManualeFidelityRinnovoCouponEmettibiliObject in emissioneCouponManualeFidelityRinnovoCouponEmettibiliObjects)
                            {
                                EmettiCouponFidelity(emissioneCouponManualeFidelityRinnovoCouponEmettibiliObject);
                            }
                        }

                        if (emissioneCouponManualeFidelityEmettibiliObjects.Any())
                        {
                            foreach (var emissioneCouponManualeFidelityEmettibiliObject in emissioneCouponManualeFidelityEmettibiliObjects)
                            {
                                EmettiCouponManualeFidelity(emissioneCouponManualeFidelityEmettibiliObject);
                            }
                        }

                        if (emissioneCouponGiftCardFidelityEmettibiliObjects.Any())
                        {
                            foreach (var emissioneCouponManualeFidelityEmettibiliObject in emissioneCouponGiftCardFidelityEmettibiliObjects)
                                EmettiCouponGiftCardFidelity(emissioneCouponManualeFidelityEmettibiliObject);
                        }

                        // Set only after every emission call has returned.
                        _tabTestateScontriniPortingService.AggiornaIsTransazioneCouponEseguitaDue(testataScontrino.IdTestata, true);
                    }

                    // Redemptions with per-line flags, as in the first block.
                    foreach (var riscossioneCouponObjectTuple in riscossioneCouponObjectTuples)
                    {
                        riscossioneCouponObjectTuple.Item2.Documento = emissioneCouponSpesaEmettibiliObject.Documento;
                        RiscossioneCoupon(riscossioneCouponObjectTuple.Item2);

                        _tabTestateScontriniPortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(
                            riscossioneCouponObjectTuple.Item1,
                            true);
                    }
                }
            }
            // fidelity - fine

            var idTabPagamentiScontrinis = _tabTestateScontriniPortingService?.GetIdTabPagamentiScontriniFromIdTestata(dueKeyWrapper);
            // Payments go last, the same way as details: their ids form an IN filter on column id,
            // and each tracked row is sent through the payment service.
            if (idTabPagamentiScontrinis != null && idTabPagamentiScontrinis.Any())
            {
                // For payment ids 3 and 4 the filter becomes id IN (3,4).
                var idsAsString = string.Join(",", idTabPagamentiScontrinis);
                // The variable name reuses the detail wording, but it holds payment change rows.
                var tabDettaglioScontrinis = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabPagamentiScontriniBackOfficeChangeTracking>("tabPagamentiScontriniBackOffice", $"id IN ({idsAsString})");
                if (tabDettaglioScontrinis != null && tabDettaglioScontrinis.Any())
                {
                    var tabPagamentiScontriniPortingRestService = new TabPagamentiScontriniBackOfficePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    // Each payment is keyed by its own id and carries the caller's porting kind.
                    foreach (var tabPagamentiScontrini in tabDettaglioScontrinis)
                        tabPagamentiScontriniPortingRestService.ExecuteAction("tabPagamentiScontriniBackOffice", tabPagamentiScontrini, new DueKeyWrapper() { IntKeys = new int[] { tabPagamentiScontrini.id }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                }
            }

            // True once every step has finished. Failures in the fidelity and coupon steps do not
            // return false; they propagate as exceptions.
            return true;
        }
    }
}
