/*
 * Uploads initial cash-float closing rows from the local database to the cloud REST API at
 * /api/ChiusureFondiCassaIniziali. ExecutePorting picks the rows either from change tracking,
 * keyed by detail id, or from a query configured for the whole table, and passes each one to the
 * base class's ExecuteAction. ExecutePost and ExecutePut turn a local row into a DTO and first
 * create a missing payment mode. They stop early when the closing header id is zero, then send the
 * DTO. A successful insert writes the returned cloud id back locally. ExecuteDelete addresses the
 * cloud record by a link key derived from the local key.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Chiusura;
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraFondoCassaIniziale;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Pagamenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Chiusure;
using RestSharp;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Chiusure
{
    /// <summary>
    /// The helper services are created once per instance in the constructor, all from the same
    /// option identifier.
    /// </summary>
    public class PIZChiusureFondiCassaInizialiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Provides DTO conversion, cloud id lookup and write-back, the id list for full scans, and
        /// the link key format for deletes.
        /// </summary>
        private readonly PIZChiusureFondiCassaInizialiPortingService _PIZChiusureFondiCassaInizialiPortingService;
        /// <summary>
        /// Used only to post a newly created payment mode, so the cloud id of that mode can be
        /// placed on the DTO.
        /// </summary>
        private readonly ModalitaIncassoPortingRestService _modalitaIncassoPortingRestService;
        /// <summary>
        /// Adds the local payment record that a missing payment mode is built from.
        /// </summary>
        private readonly PIZChiusureIncassiPortingService _PIZChiusureIncassiPortingService;

        public PIZChiusureFondiCassaInizialiPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _PIZChiusureFondiCassaInizialiPortingService = new PIZChiusureFondiCassaInizialiPortingService(optionManagerIdentifier);
            _modalitaIncassoPortingRestService = new ModalitaIncassoPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _PIZChiusureIncassiPortingService = new PIZChiusureIncassiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Only the change tracking branch returns data; AllTables and any unhandled porting type
        /// return null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // Rows here are keyed by IdDettaglio rather than by an ID column, and the
                        // count is set before any row is processed.
                        var changededTable = ChangeTrackingPortingService.GetChangededTable<PIZChiusureFondiCassaInizialiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        ChangeTrackingTotaleModificheEntita = changededTable.Count;

                        foreach (var row in changededTable)
                        {
                            ExecuteAction(tabellaDue, row, new DueKeyWrapper() { IntKeys = new[] { row.IdDettaglio } });
                        }
                        return changededTable;
                    }
                case CloudPortingType.AllTables:
                    {
                        // Shadows the field of the same name with a fresh instance built from the
                        // same options.
                        var _PIZChiusureFondiCassaInizialiPortingService = new PIZChiusureFondiCassaInizialiPortingService(_optionManagerIdentifier);
                        // A null anywhere in this chain, or no entry for tabellaDue, leaves
                        // tabellaMaster null, and it is passed to GetAllId as null.
                        var tabellaMaster = _optionManagerIdentifier
                            ?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                        foreach (var id in _PIZChiusureFondiCassaInizialiPortingService.GetAllId(tabellaMaster))
                        {
                            // Each id from the full scan is paired with a synthetic change record
                            // whose operation is U.
                            ExecuteAction(tabellaDue, new BaseChangeTracking()
                            {
                                SYS_CHANGE_OPERATION = "U"
                            }, id);
                        }
                        break;
                    }
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Null means there is no existing cloud entity to merge, unlike the call in
            // ExecutePut.
            var entity = _PIZChiusureFondiCassaInizialiPortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            //Controllo se il pagamento esiste, nel caso non esistesse si procede con l'inserimento del pagamento in tabPagamenti e ModalitaIncasso
            if (entity is { ChiusuraFondoCassaInizialeDtoSave: { ModalitaIncassoId: 0 } })
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Modalità incasso non trovata. Inserisco in tabPagamenti e ModalitaIncasso il pagamento con id {entity.IdPagamentoNonInAnagrafica}");
                // Relies on the payment mode post having filled IdCloud; a null IdCloud makes
                // .Value throw InvalidOperationException.
                var insertModalita = InsertPagamentoMancante(entity);
                entity.ChiusuraFondoCassaInizialeDtoSave.ModalitaIncassoId = insertModalita.IdCloud.Value;
            }

            //Controllo se esiste la testata (puo accadere che la testata non sia arrivata correttamente causando il fallimento dei dettagli)
            if (entity.ChiusuraFondoCassaInizialeDtoSave.ChiusuraId == 0)
            {
                // The early return of true matches the result of a successful upload, although no
                // request was sent.
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa all'incasso con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            // The 120 second timeout becomes 120000 milliseconds as an int.
            var restRequest = new RestRequest("/api/ChiusureFondiCassaIniziali", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddBody(entity.ChiusuraFondoCassaInizialeDtoSave);

            // If the response or its Id is null, no cloud id is stored, yet true is still
            // returned.
            var res = SendRequest<ChiusuraFondoCassaInizialeDto>(restRequest, dueKeyWrapper);

            if (res != null)
            {
                if (res.Id != null)
                {
                    // The wrapper now carrying the cloud id is what AggiornaIdCloudDue receives.
                    dueKeyWrapper.IdCloud = res.Id.Value;
                    _PIZChiusureFondiCassaInizialiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // With no linked cloud id, the row is inserted instead of updated.
            long? idcloud = _PIZChiusureFondiCassaInizialiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idcloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // Fetches the existing cloud record by id in the path, as input for FromDbToDtoUpdate.
            var restRequest = new RestRequest($"/api/ChiusureFondiCassaIniziali/{idcloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            var existedEntity = SendRequest<ChiusuraFondoCassaInizialeDto>(restRequest, dueKeyWrapper);
            var entity = _PIZChiusureFondiCassaInizialiPortingService.FromDbToDtoUpdate(dueKeyWrapper,existedEntity);

            //Controllo se il pagamento esiste, nel caso non esistesse si procede con l'inserimento del pagamento in tabPagamenti e ModalitaIncasso
            if (entity.ChiusuraFondoCassaInizialeDtoSave.ModalitaIncassoId == 0)
            {
                // Same payment mode repair as in ExecutePost, performed after the merge with the
                // fetched record.
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Modalità incasso non trovata. Inserisco in tabPagamenti e ModalitaIncasso il pagamento con id {entity.IdPagamentoNonInAnagrafica}");
                var insertModalita = InsertPagamentoMancante(entity);
                entity.ChiusuraFondoCassaInizialeDtoSave.ModalitaIncassoId = insertModalita.IdCloud.Value;
            }
            //Controllo se esiste la testata (puo accadere che la testata non sia arrivata correttamente causando il fallimento dei dettagli)
            if (entity.ChiusuraFondoCassaInizialeDtoSave.ChiusuraId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa al totale con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            // Here the id goes in the query string, and the response is ignored.
            restRequest = new RestRequest("/api/ChiusureFondiCassaIniziali", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("id", idcloud, ParameterType.QueryString);
            restRequest.AddBody(entity.ChiusuraFondoCassaInizialeDtoSave);
            SendRequest<ChiusuraFondoCassaInizialeDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first int key is used.
            int primaryKey = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/ChiusureFondiCassaIniziali", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // For primary key 7, each {0} in the ChiaveRaccordo format string becomes 7, and the
            // result is sent as the chiaveRaccordo query parameter.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_PIZChiusureFondiCassaInizialiPortingService.ChiaveRaccordo, primaryKey), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Both not-in-registry ids must have values, or .Value throws. The payment id that is
        /// created becomes the only key of a wrapper, that wrapper is posted as a payment mode, and
        /// it is returned so callers can read its IdCloud.
        /// </summary>
        private DueKeyWrapper InsertPagamentoMancante(ChiusureFondiCassaInizialiObject chiusuraFondo)
        {
            var idPagamento = _PIZChiusureIncassiPortingService.AddPagamentoMancante(chiusuraFondo.IdPagamentoNonInAnagrafica.Value, chiusuraFondo.IdTipoPagamentoNonInAnagrafica.Value);
            var dueKey = new DueKeyWrapper() { IntKeys = new[] { idPagamento } };
            _modalitaIncassoPortingRestService?.ExecutePost(dueKey);
            return dueKey;
        }
    }
}
