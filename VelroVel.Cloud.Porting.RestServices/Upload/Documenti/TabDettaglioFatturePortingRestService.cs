/*
 * Uploads invoice-detail rows from the local database to the cloud endpoint /api/FattureDettagli
 * and keeps each local row linked to its cloud id. ExecutePost inserts and, on a duplicate-index
 * reply, adopts the returned id and switches to an update. ExecutePut reads the cloud copy by
 * stored id, merges local data into it and sends it, falling back to a ChiaveRaccordo lookup when
 * that id is not found. Errors go through ManageErrors, which may push the parent invoice header
 * and tell the caller to retry, with the wrapper's Livello capping the attempts. ExecutePorting
 * drives these calls per row, and ExecuteImportRelatedEntity uploads referenced entities before
 * the row itself.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using RestSharp.Serializers;
using System.Linq;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabDettaglioFatturePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds insert and update DTOs from the local row and reads or writes its stored cloud
        /// id; AllTables porting creates its own instance instead of using this one.
        /// </summary>
        private readonly TabDettaglioFatturePortingService _tabDettaglioFatturePortingService;
        /// <summary>
        /// Used only by ManageErrors to upload a missing parent invoice header before the detail is
        /// retried.
        /// </summary>
        private readonly TabTestateFatturePortingRestService _tabTestateFatturePortingRestService;

        public TabDettaglioFatturePortingRestService(InizializzazioneService inizializzazioneServiceInstance, Services.Base.OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabDettaglioFatturePortingService = new TabDettaglioFatturePortingService(optionManagerIdentifier);
            _tabTestateFatturePortingRestService = new TabTestateFatturePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        #region base methods

        public override bool ExecutePost(Services.Base.DueKeyWrapper dueKeyWrapper)
        {
            // Null goes in the second argument because an insert has no cloud copy to merge,
            // unlike FromDbToDtoUpdate in the update paths.
            var dto = _tabDettaglioFatturePortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // Timeout is in milliseconds, so 120000 gives each call two minutes.
            RestRequest restRequest = new RestRequest("/api/FattureDettagli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddBody(dto);
            var risposta = SendRequestForApiResponse<FatturaDettaglioDto>(restRequest, dueKeyWrapper);

            //CASO AFFERAMZIONE IN CLOUD di un solo WARNING, modificare quando si implementa più interpretazioni di errori   
            if (!string.IsNullOrEmpty(risposta?.result_code))
            {
                // IndexUnique means the row already exists in the cloud; the reply is expected to
                // carry that record's id. Any other code goes to ManageErrors, and the POST is
                // repeated only when ManageErrors returns true.
                if (risposta.result_code == "IndexUnique")
                {
                    if (risposta == null || risposta.data == null || risposta.data.Id == null)
                    {
                        throw new Core.Exception.FwkException("IdRecordDuplicatoNonPresente", Core.FwkUserMessage.IdRecordDuplicatoNonPresente);
                    }
                    // The cast is safe here because the check above has already thrown when the id
                    // is null.
                    dueKeyWrapper.IdCloud = (long)risposta?.data?.Id;
                    _tabDettaglioFatturePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    //poiche non conosce se il record è stato trasmesso e dava un falso positivo di errore di uso in cloud
                    ExecutePut(dueKeyWrapper);
                    return true;
                }
                else
                    return ManageErrors(risposta, dueKeyWrapper) && ExecutePost(dueKeyWrapper);
            }

            // On a plain success, the id assigned by the cloud is written back to the local row
            // through AggiornaIdCloudDue.
            if (risposta != null && risposta.data != null && risposta.data.Id != null)
            {
                dueKeyWrapper.IdCloud = (long)risposta?.data?.Id;
                _tabDettaglioFatturePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Returns true also when the reply has neither an error code nor an id.
            return true;
        }

        public override bool ExecutePut(Services.Base.DueKeyWrapper dueKeyWrapper)
        {
            // A null id means the row was never linked to the cloud, so it is inserted instead of
            // updated.
            long? idCloud = _tabDettaglioFatturePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
                return ExecutePost(dueKeyWrapper);

            // Reads the current cloud record so FromDbToDtoUpdate can merge local values into it.
            RestRequest restRequest = new RestRequest(string.Format("/api/FattureDettagli/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoCloud = SendRequest<FatturaDettaglioDto>(restRequest, dueKeyWrapper);//non per forza potrebbe esser da prendere da DUE

            var dto = _tabDettaglioFatturePortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoCloud);

            restRequest = new RestRequest("/api/FattureDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The id goes in the query string here, while the GET above puts it in the path.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddBody(dto);

            var risposta = SendRequestForApiResponse<FatturaDettaglioDto>(restRequest, dueKeyWrapper);
            if (!string.IsNullOrEmpty(risposta?.result_code))
            {
                switch (risposta.result_code)
                {
                    // The stored id no longer matches a cloud record, so the record is searched by
                    // its connecting key instead.
                    case "NotFound":
                        return ExecutePutByChiaveRaccordo(dueKeyWrapper);
                    default:
                        // For any other error, the whole update, including the GET, is repeated
                        // only if ManageErrors returns true.
                        return ManageErrors(risposta, dueKeyWrapper) && ExecutePut(dueKeyWrapper);
                }
            }
            return true;
        }

        public override void ExecuteDelete(Services.Base.DueKeyWrapper dueKeyWrapper)
        {
            // The first integer key is the local detail id; it fills the {0} placeholder of the
            // ChiaveRaccordo template, so id 42 puts 42 in that slot.
            var idDue = dueKeyWrapper.IntKeys[0];
            RestRequest restRequest = new RestRequest("/api/FattureDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioFatturePortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);
            // The reply is not inspected, so a failed delete is not reported to the caller.
            SendRequest(restRequest, dueKeyWrapper);
        }

        #endregion

        #region specific methods
        /// <summary>
        /// Returns true only when a retry by the caller makes sense, that is after the parent
        /// header was pushed again; false stops the retry chain.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio.FatturaDettaglioDto> response, VelroVel.Cloud.Porting.Services.Base.DueKeyWrapper dueKeyWrapper)
        {
            // Once Livello exceeds 20, the row is given up: the message is logged and the row is
            // marked with IdCloud -1 through a new wrapper carrying the same keys.
            if (dueKeyWrapper.Livello > 20)
            {
                WriteDoubleLogInfo(Core.FwkUserMessage.PortingModificaScartata + " " + string.Format(Core.FwkUserMessage.NotFoundTestataDue, "tabTestateFattura", "tabDettaglioFattura", dueKeyWrapper.IntKeys[0]));
                _tabDettaglioFatturePortingService?.AggiornaIdCloudDue(new VelroVel.Cloud.Porting.Services.Base.DueKeyWrapper()
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1
                });
                return false;
            }
            // A conflict whose message names the dbo.Fattura table is handled as a missing parent
            // header; every other error code ends with false.
            if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.Fattura\""))
            {
                // Reads the local header id that the detail belongs to; without one there is
                // nothing to push, so the row is marked -1 like above.
                var idLettura = _tabDettaglioFatturePortingService.GetIdTestataFattura(dueKeyWrapper);
                if (idLettura == null)
                {
                    WriteDoubleLogInfo(Core.FwkUserMessage.PortingModificaScartata + " " + string.Format(Core.FwkUserMessage.NotFoundTestataDue, "tabTestateFattura", "tabDettaglioFattura", dueKeyWrapper.IntKeys[0]));
                    _tabDettaglioFatturePortingService?.AggiornaIdCloudDue(new VelroVel.Cloud.Porting.Services.Base.DueKeyWrapper()
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1
                    });
                    return false;
                }
                // Livello grows by one per header push on the same wrapper, so if it starts at 0,
                // the 22nd call sees 21 and gives up.
                dueKeyWrapper.Livello = dueKeyWrapper.Livello + 1;
                // The header wrapper carries only the key, with no CloudPortingType or Livello,
                // and its ExecutePut result becomes this method's answer.
                return _tabTestateFatturePortingRestService.ExecutePut(new Services.Base.DueKeyWrapper() { IntKeys = new int[] { (int)idLettura } });
            }

            return false;
        }

        /// <summary>
        /// Finds the cloud record through its ChiaveRaccordo when the stored id is stale, then
        /// updates that record and relinks the local row to it.
        /// </summary>
        private bool ExecutePutByChiaveRaccordo(Services.Base.DueKeyWrapper dueKeyWrapper)
        {
            var idDue = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/FattureDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Builds a filter such as ChiaveRaccordo EqualTo ('<formatted key>'), and the paging
            // parameters below limit the result to a single item.
            restRequest.AddOrUpdateParameter("$filter", "ChiaveRaccordo EqualTo ('" + string.Format(_tabDettaglioFatturePortingService.ChiaveRaccordo, idDue) + "')", ParameterType.QueryString);

            restRequest.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var dtoList = SendRequestForQueryResult<FatturaDettaglioDto>(restRequest, dueKeyWrapper);
            var dtoCloud = dtoList?.Items?.FirstOrDefault();

            // No cloud record with this key exists, so the row is inserted instead.
            if (dtoCloud == null)
                return ExecutePost(dueKeyWrapper);

            var dto = _tabDettaglioFatturePortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoCloud);

            // A null DTO means the local row could not be read, so the change is logged as
            // discarded.
            if (dto == null)
            {
                WriteDoubleLogInfo(Core.FwkUserMessage.PortingModificaScartata + " " + string.Format(Core.FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabDettaglioFatture"));
                return false;
            }

            restRequest = new RestRequest("/api/FattureDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 320000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Uses the id of the record found by key, not the stored one, so the local link is
            // corrected below.
            restRequest.AddParameter("id", dtoCloud.Id, ParameterType.QueryString);
            restRequest.AddJsonBody(dto);

            var risposta = SendRequestForApiResponse<FatturaDettaglioDto>(restRequest, dueKeyWrapper);

            if (!string.IsNullOrEmpty(risposta?.result_code))
                return ManageErrors(risposta, dueKeyWrapper) && ExecutePutByChiaveRaccordo(dueKeyWrapper);

            if (risposta != null && risposta.data != null && risposta.data.Id != null)
            {
                // Writes back the id returned by the update, which replaces the stale id that led
                // here.
                dueKeyWrapper.IdCloud = (long)risposta.data.Id;
                _tabDettaglioFatturePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        #endregion

        #region portingAutomatico

        /// <summary>
        /// Returns the list of changed rows for change-tracking runs and null for AllTables runs or
        /// any other porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:

                    // Each changed row is processed with its IdDettaglio as the only key, and the
                    // count is exposed through ChangeTrackingTotaleModificheEntita.
                    var entitiesToUpdate = ChangeTrackingPortingService.GetChangededTable<VelroVel.Cloud.Porting.Services.ChangeTracking.TabDettaglioFattureChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = entitiesToUpdate.Count;

                    foreach (var item in entitiesToUpdate)
                    {
                        ExecuteAction(tabellaDue, item, new Services.Base.DueKeyWrapper() { IntKeys = new int[] { item.IdDettaglio }, CloudPortingType = cloudPortingType });
                    }
                    return entitiesToUpdate;
                case CloudPortingType.AllTables:
                    // This local instance hides the field of the same name inside this case.
                    var _tabDettaglioFatturePortingService = new TabDettaglioFatturePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the table name.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var id in _tabDettaglioFatturePortingService.GetAllId(query))
                    {
                        // Every id is handled as an update, with operation code U, whatever its
                        // change state.
                        ExecuteAction(tabellaDue, new Services.Base.BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }

            return null;
        }


        #endregion

        #region PortingRelated

        public override bool ExecuteImportRelatedEntity(Services.Base.DueKeyWrapper dueKeyWrapper)
        {
            // Returns false without uploading anything when the local detail row cannot be read.
            var dettaglioFatturaDue = _tabDettaglioFatturePortingService.GetRecordDue(dueKeyWrapper);
            if (dettaglioFatturaDue == null)
                return false;

            // Each reference is imported only when set: numeric ids must be non-null and non-zero,
            // string codes non-null and non-empty, and every import reuses the caller's
            // CloudPortingType.
            if (dettaglioFatturaDue.IdArticolo != null && dettaglioFatturaDue.IdArticolo != 0)
            {
                var restTabArticoli = new TabArticoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                restTabArticoli.ExecuteImportEntity(new Services.Base.DueKeyWrapper() { IntKeys = new int[] { (int)dettaglioFatturaDue.IdArticolo }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dettaglioFatturaDue.IdPietanza != null && dettaglioFatturaDue.IdPietanza != 0)
            {
                var restPIZTabPietanze = new PIZTabPietanzePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                restPIZTabPietanze.ExecuteImportEntity(new Services.Base.DueKeyWrapper() { IntKeys = new int[] { (int)dettaglioFatturaDue.IdPietanza }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dettaglioFatturaDue.BarCode != null && dettaglioFatturaDue.BarCode != "")
            {
                var restTabBarCode = new TabBarcodePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                // Barcode, VAT code and unit are keyed by their string value rather than by an
                // integer id.
                restTabBarCode.ExecuteImportEntity(new Services.Base.DueKeyWrapper() { StringKey = dettaglioFatturaDue.BarCode, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dettaglioFatturaDue.CodiceIva != null && dettaglioFatturaDue.CodiceIva != "")
            {
                var restTabAliquote = new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                restTabAliquote.ExecuteImportEntity(new Services.Base.DueKeyWrapper() { StringKey = dettaglioFatturaDue.CodiceIva, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dettaglioFatturaDue.UM != null && dettaglioFatturaDue.UM != "")
            {
                var restTabUm = new TabUMPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                restTabUm.ExecuteImportEntity(new Services.Base.DueKeyWrapper() { StringKey = dettaglioFatturaDue.UM, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dettaglioFatturaDue.IdUtenteComanda != null && dettaglioFatturaDue.IdUtenteComanda != 0)
            {
                var restTabUtenti = new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                restTabUtenti.ExecuteImportEntity(new Services.Base.DueKeyWrapper() { IntKeys = new int[] { (int)dettaglioFatturaDue.IdUtenteComanda }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // The detail row is sent last so the entities it refers to are already in the cloud;
            // the result of ExecutePut is ignored and true is returned.
            ExecutePut(dueKeyWrapper);
            return true;
        }

        #endregion
    }
}
