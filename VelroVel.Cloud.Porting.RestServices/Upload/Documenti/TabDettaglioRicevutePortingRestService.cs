/*
 * Uploads receipt detail rows from the local database to the cloud endpoint /api/RicevuteDettagli
 * and stores the cloud id it gets back on the local row. ExecutePorting chooses the rows, either
 * every id from a configured query or the change-tracking entries, and passes each one to the base
 * class's ExecuteAction. ExecutePost inserts a row, and ExecutePut reads the cloud copy, merges
 * local values into it and sends it back. ExecutePut falls back to ExecutePost when no cloud id is
 * stored, and ExecutePost turns a duplicate-key reply into an ExecutePut. When a header
 * foreign-key conflict occurs, ManageErrors resends the receipt header through the header service,
 * and the failed call is then retried.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using System.Linq;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabDettaglioRicevutePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Handles the local side: it builds DTOs from the database, reads the stored cloud id and
        /// the header id, and writes the cloud id back.
        /// </summary>
        private readonly TabDettaglioRicevutePortingService _tabDettaglioRicevutePortingService;
        /// <summary>
        /// Used only by ManageErrors, to resend a receipt header that the cloud reports as missing.
        /// </summary>
        private readonly TabTestateRicevutePortingRestService _tabTestateRicevutePortingRestService;

        public TabDettaglioRicevutePortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier
        ) : base(
            inizializzazioneServiceInstance,
            optionManagerIdentifier
        )
        {
            _tabDettaglioRicevutePortingService = new TabDettaglioRicevutePortingService(optionManagerIdentifier);
            _tabTestateRicevutePortingRestService = new TabTestateRicevutePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        #region - Private -

        #endregion

        #region - Public -

        #region - Rest Sharp Calls -

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoSave = _tabDettaglioRicevutePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // A header id of -1 marks the header as discarded. The detail is logged, its stored
            // cloud id is set to -1 as well, and false is returned without sending any request.
            if (dtoSave != null && dtoSave.RicevutaId == -1)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " Record testata a -1.");
                _tabDettaglioRicevutePortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1,
                });
                return false;
            };
            // The timeout is in milliseconds, so 120000 is two minutes. Every request in this
            // class uses the same value.
            var request = new RestRequest("/api/RicevuteDettagli")
            {
                Method = Method.POST,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(dtoSave);
            var result = SendRequestForApiResponse<RicevutaDettaglioDto>(request, dueKeyWrapper);
            // An empty or null result_code is treated as success. Any other value is an error code
            // from the API.
            if (!string.IsNullOrEmpty(result?.result_code))
            {
                #region - Gestione errori -

                // IndexUnique means the row already exists in the cloud, and the reply carries
                // that row's id. The id is stored locally and the row is then updated, so
                // repeating an insert behaves like an update. The result of ExecutePut is ignored
                // and true is returned.
                if (result.result_code == "IndexUnique")
                {
                    if (result == null || result.data == null || result.data?.Id == null) throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);

                    dueKeyWrapper.IdCloud = (long)result.data.Id;
                    _tabDettaglioRicevutePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    ExecutePut(dueKeyWrapper);

                    return true;
                }
                else
                {
                    // ManageErrors returns true only after it has resent a missing header
                    // successfully, and in that case the POST is retried. The recursion continues
                    // for as long as ManageErrors keeps returning true.
                    return ManageErrors(result, dueKeyWrapper) && ExecutePost(dueKeyWrapper);
                }

                #endregion
            }
            else
            {
                // On success, the new cloud id is saved only when the reply contains one. The
                // method returns true either way.
                if (result?.data != null && result.data.Id != null)
                {
                    dueKeyWrapper.IdCloud = (long)result.data?.Id;
                    _tabDettaglioRicevutePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A null id means this row has never reached the cloud, so it is inserted instead.
            // That POST can call back into ExecutePut once the id has been stored.
            var _idCloud = _tabDettaglioRicevutePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!_idCloud.HasValue) return ExecutePost(dueKeyWrapper);

            // The current cloud entity is fetched so that FromDbToDtoUpdate can apply local values
            // on top of it rather than build the update from nothing.
            var request = new RestRequest(string.Format("/api/RicevuteDettagli/{0}", _idCloud))
            {
                Method = Method.GET,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var entityCloud = SendRequest<RicevutaDettaglioDto>(request, dueKeyWrapper);

            var modelUpdate = _tabDettaglioRicevutePortingService?.FromDbToDtoUpdate(dueKeyWrapper, entityCloud);

            request = new RestRequest("/api/RicevuteDettagli")
            {
                Method = Method.PUT,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud id goes in the query string. The path stays the base route.
            request.AddParameter("id", _idCloud, ParameterType.QueryString);
            request.AddBody(modelUpdate);

            var result = SendRequestForApiResponse<RicevutaDettaglioDto>(request, dueKeyWrapper);
            // Success means an empty result code. Otherwise the header conflict is handled by
            // ManageErrors and the PUT is retried, using the same recursion as in ExecutePost.
            return string.IsNullOrEmpty(result?.result_code) || ManageErrors(result, dueKeyWrapper) && ExecutePut(dueKeyWrapper);
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used. It is formatted into the ChiaveRaccordo pattern,
            // so the cloud row is found by that key and not by the cloud id. The response is not
            // inspected.
            var _id = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/RicevuteDettagli")
            {
                Method = Method.DELETE,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioRicevutePortingService.ChiaveRaccordo, _id), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        private bool ManageErrors(
            VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<RicevutaDettaglioDto> response,
            DueKeyWrapper dueKeyWrapper)
        {
            // Only a StatementConflicted error whose message names "dbo.Ricevuta" is handled.
            // Every other error returns false and stops the retry.
            if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.Ricevuta\""))
            {
                var idOld = _tabDettaglioRicevutePortingService.GetIdTestataRicevuta(dueKeyWrapper);
                // With no local header to resend, the detail is discarded in the same way as in
                // ExecutePost: it is logged, its cloud id is set to -1 and false is returned.
                if (!idOld.HasValue)
                {
                    WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(
                        FwkUserMessage.NotFoundTestataDue,
                        "tabTestateRicevute",
                        "tabDettaglioRicevute",
                        dueKeyWrapper.IntKeys[0]
                    ));
                    _tabDettaglioRicevutePortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1,
                    });
                    return false;
                }

                var dueKeyWrapperTestata = new DueKeyWrapper();
                dueKeyWrapperTestata.IntKeys = new int[] { (int)idOld };
                // The header is pushed with its own ExecutePut. The result of that call decides
                // whether the caller retries the detail.
                return _tabTestateRicevutePortingRestService.ExecutePut(dueKeyWrapperTestata);
            }

            return false;
        }

        #endregion

        #region - Iterations -

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // This mode does nothing here and falls through to return null.
                case CloudPortingType.AllTablesSql:
                    break;
                case CloudPortingType.AllTables:
                    {
                        // This local variable hides the field of the same name and is a new
                        // instance built from the same options.
                        var _tabDettaglioRicevutePortingService = new TabDettaglioRicevutePortingService(_optionManagerIdentifier);
                        // The query comes from the AllTables configuration entry whose TabellaDUE
                        // matches. Each id it returns is processed as an update ("U"), and the
                        // method returns null afterwards.
                        foreach (var id in _tabDettaglioRicevutePortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query))
                        {
                            ExecuteAction(tabellaDue, new BaseChangeTracking()
                            {
                                SYS_CHANGE_OPERATION = "U",
                            }, id);
                        }

                        break;
                    }
                case CloudPortingType.ChangeTrackingDocumenti:
                case CloudPortingType.ChangeTracking:
                    {
                        // The count is stored in ChangeTrackingTotaleModificheEntita. Each change
                        // is keyed by IdDettaglio and carries the porting type, and the list
                        // itself is returned.
                        var listChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabDettaglioRicevuteChangeTracking>(tabellaDue, cloudPortingType);
                        ChangeTrackingTotaleModificheEntita = listChangeTracking.Count;

                        foreach (var item in listChangeTracking)
                        {
                            ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.IdDettaglio }, CloudPortingType = cloudPortingType });
                        }
                        return listChangeTracking;
                    }
            }

            return null;
        }

        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            // Returns false only when the local row is missing. Otherwise it returns true whatever
            // the import and update calls report.
            var entity = _tabDettaglioRicevutePortingService.GetRecordDue(dueKeyWrapper);
            if (entity == null) return false;

            // Each referenced entity is imported through its own rest service before the detail is
            // pushed. Integer references are skipped when they are null or 0, and string
            // references are skipped when they are null or empty.
            if (entity.IdArticolo != null && entity.IdArticolo != 0)
            {
                new TabArticoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { (int)entity.IdArticolo }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (entity.IdPietanza != null && entity.IdPietanza != 0)
            {
                new PIZTabPietanzePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { (int)entity.IdPietanza }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (entity.Barcode != null && entity.Barcode != "")
            {
                new TabBarcodePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper { StringKey = entity.Barcode, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (entity.CodiceIva != null && entity.CodiceIva != "")
            {
                new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper { StringKey = entity.CodiceIva, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (entity.UM != null && entity.UM != "")
            {
                new TabUMPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper { StringKey = entity.UM, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (entity.IdUtenteComanda != null && entity.IdUtenteComanda != 0)
            {
                new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { (int)entity.IdUtenteComanda }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // With the related entities imported, the detail is updated. If it has no cloud id
            // yet, ExecutePut inserts it instead.
            ExecutePut(dueKeyWrapper);
            return true;
        }

        #endregion
        #endregion
    }
}
