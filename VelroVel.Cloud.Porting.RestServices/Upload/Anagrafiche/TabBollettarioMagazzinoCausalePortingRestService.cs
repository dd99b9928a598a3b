/*
 * Uploads local links between document types, warehouse reasons and bollettari to the cloud
 * TipiDocumentiCausaliDocumentiMagazziniSezionali REST endpoint. ExecutePorting selects rows,
 * either from change tracking or from the configured full-table query, and hands each to
 * ExecuteAction. The POST, PUT and DELETE methods build RestSharp JSON requests. The field's
 * porting service maps rows to TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto and stores the
 * local-key-to-cloud-id link. ExecutePut falls back to ExecutePost when the cloud id is unknown
 * both locally and online.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.TipoDocumentoCausaleDocumentoMagazzinoSezionale;
using VelroVel.Cloud.Core.Dto.Base;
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
    public class TabBollettarioMagazzinoCausalePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Shared helper for mapping and for reading and writing the stored cloud id. It is created
        /// once in the constructor with the same options passed to the base class.
        /// </summary>
        private readonly TabBollettarioMagazzinoCausalePortingService _tabBollettarioMagazzinoCausalePortingService;

        public TabBollettarioMagazzinoCausalePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
                                                                OptionManagerIdentifier optionManagerIdentifier)
           : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabBollettarioMagazzinoCausalePortingService = new TabBollettarioMagazzinoCausalePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Reads the rows changed in this table and saves their count in
                    // ChangeTrackingTotaleModificheEntita before dispatching them one by one.
                    var toUpdate = ChangeTrackingPortingService.GetChangededTable<TabBollettarioMagazzinoCausaleChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = toUpdate.Count;
                    foreach (var entita in toUpdate)
                    {
                        // This wrapper sets only IntKeys, with the row's ID as the single key;
                        // CloudPortingType is not assigned here.
                        ExecuteAction(tabellaDue,
                                      entita,
                                      new DueKeyWrapper
                                      {
                                          IntKeys = [entita.ID]
                                      });
                    }

                    // The change-tracking list is handed back to the caller after every row has
                    // been dispatched.
                    return toUpdate;

                case CloudPortingType.AllTables:
                    var portingService = new TabBollettarioMagazzinoCausalePortingService(_optionManagerIdentifier);
                    // Finds the AllTables configuration entry whose TabellaDUE matches tabellaDue
                    // and takes its Query, which GetAllId then runs to list the ids to send.
                    var tableConfigQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                                                                                .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (var id in portingService.GetAllId(tableConfigQuery))
                    {
                        // Each id gets a placeholder change record with operation "U", the SQL
                        // Server change-tracking code for update, so a full run treats all rows as
                        // updates.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;

                default:
                    break;
            }

            // Reached after a full-table run or an unknown porting type; only the change-tracking
            // branch returns a list.
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new System.NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            //Chiamata mapping post
            var tipicausaliSave = _tabBollettarioMagazzinoCausalePortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            // Timeout is 2 * 60 * ParamTimeoutWrapper milliseconds, so a ParamTimeoutWrapper of
            // 500 gives 60000 ms; every request in this class uses the same settings.
            var request = new RestRequest("/api/TipiDocumentiCausaliDocumentiMagazziniSezionali", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(tipicausaliSave);

            var entitaCreata = SendRequest<TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto>(request, dueKeyWrapper);

            // The cloud id is saved in the wrapper and persisted only when the response has an
            // entity with a non-null Id.
            if (entitaCreata != null)
            {
                if (entitaCreata.Id != null)
                {
                    dueKeyWrapper.IdCloud = entitaCreata.Id.Value;
                    _tabBollettarioMagazzinoCausalePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Returns true even when no entity or id came back.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The stored link is checked first; the online search runs only if it is missing.
            var localId = _tabBollettarioMagazzinoCausalePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (localId == null)
            {
                // The online search uses the link key built by formatting ChiaveRaccordo with
                // IntKeys[0], so the wrapper needs at least one integer key.
                localId = RecuperaIdCloudOnline<TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto>(dueKeyWrapper,
                                                                              "TipiDocumentiCausaliDocumentiMagazziniSezionali",
                                                                              string.Format(_tabBollettarioMagazzinoCausalePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (localId == null)
                {
                    // No cloud record exists, so the PUT becomes a POST, which stores the new id
                    // itself.
                    return ExecutePost(dueKeyWrapper);
                }

                // Reached only when the id came from the online search, so that link is recorded
                // now.
                _tabBollettarioMagazzinoCausalePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Effettuo la chiamata GET
            var requestGet = new RestRequest($"/api/TipiDocumentiCausaliDocumentiMagazziniSezionali/{localId}")
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud entity is read so FromDbToDtoUpdate can combine it with the local
            // row.
            var tipicausaliOnline = SendRequest<TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto>(requestGet, dueKeyWrapper);

            // Mapping dei dati
            var tipicausaliPut = _tabBollettarioMagazzinoCausalePortingService.FromDbToDtoUpdate(dueKeyWrapper, tipicausaliOnline);

            // Effettuo la chiamata PUT
            var requestPut = new RestRequest("/api/TipiDocumentiCausaliDocumentiMagazziniSezionali", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The id goes in the query string and the mapped DTO in the JSON body; the PUT
            // response is ignored and true is returned.
            requestPut.AddParameter("id", localId, ParameterType.QueryString);
            requestPut.AddJsonBody(tipicausaliPut);

            SendRequest<TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto>(requestPut, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete works from the first integer key alone; no cloud id is looked up.
            var chiaveIdValue = dueKeyWrapper.IntKeys[0];

            var requestDelete = new RestRequest("/api/TipiDocumentiCausaliDocumentiMagazziniSezionali",
                                                Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 2 * 60 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The record to remove is identified by its link key, the same formatted
            // ChiaveRaccordo value used for the online search in ExecutePut.
            requestDelete
               .AddParameter(
                             "chiaveRaccordo",
                             string.Format(_tabBollettarioMagazzinoCausalePortingService.ChiaveRaccordo,
                                           chiaveIdValue),
                             ParameterType.QueryString
                            );

            SendRequest(requestDelete, dueKeyWrapper);
        }
    }
}
