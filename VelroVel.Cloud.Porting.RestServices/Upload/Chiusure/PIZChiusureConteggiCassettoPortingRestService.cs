/*
 * Uploads cash-drawer count closing rows from the local database to the cloud REST API at
 * /api/ChiusureConteggiCassetti. ExecutePorting collects the rows to send, either from change
 * tracking or from a query configured for the whole table, and hands each key to the base class's
 * ExecuteAction. ExecutePost and ExecutePut build the DTO through the porting service and first
 * create any missing payment mode. They skip rows whose closing header id is zero, then send the
 * DTO. After an insert, the returned cloud id is stored locally. ExecuteDelete removes the cloud
 * record by a link key built from the local primary key.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraConteggioCassetto;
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
    /// Each instance builds its own helper services in the constructor, all from the same option
    /// identifier.
    /// </summary>
    public class PIZChiusureConteggiCassettoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds insert and update DTOs, looks up and writes back the cloud id for a local key,
        /// lists all ids, and supplies the link key format used by ExecuteDelete.
        /// </summary>
        private readonly PIZChiusureConteggiCassettoPortingService _PIZChiusureConteggiCassettoPortingService;
        /// <summary>
        /// Posts the payment mode created by InsertPagamentoMancante, so its cloud id can be placed
        /// on the DTO.
        /// </summary>
        private readonly ModalitaIncassoPortingRestService _modalitaIncassoPortingRestService;
        /// <summary>
        /// Creates the missing local payment record whose id is then posted as a payment mode.
        /// </summary>
        private readonly PIZChiusureIncassiPortingService _PIZChiusureIncassiPortingService;

        public PIZChiusureConteggiCassettoPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _PIZChiusureConteggiCassettoPortingService = new PIZChiusureConteggiCassettoPortingService(optionManagerIdentifier);
            _modalitaIncassoPortingRestService = new ModalitaIncassoPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _PIZChiusureIncassiPortingService = new PIZChiusureIncassiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns the changed rows for change tracking, and null for AllTables or any other
        /// porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // Each changed row is keyed by its ID, and the total count is published
                        // before any row is processed.
                        var changededTable = ChangeTrackingPortingService.GetChangededTable<PIZChiusureConteggiCassettoChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        ChangeTrackingTotaleModificheEntita = changededTable.Count;

                        foreach (var row in changededTable)
                        {
                            ExecuteAction(tabellaDue, row, new DueKeyWrapper() { IntKeys = new[] { row.ID } });
                        }
                        return changededTable;
                    }
                case CloudPortingType.AllTables:
                    {
                        // This local variable shadows the field of the same name; both are built
                        // from the same options.
                        var _PIZChiusureConteggiCassettoPortingService = new PIZChiusureConteggiCassettoPortingService(_optionManagerIdentifier);
                        // Finds the query configured for this table; if no entry matches, or any
                        // link in the chain is null, tabellaMaster is null and is passed to
                        // GetAllId as null.
                        var tabellaMaster = _optionManagerIdentifier
                            ?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                        foreach (var id in _PIZChiusureConteggiCassettoPortingService.GetAllId(tabellaMaster))
                        {
                            // Rows from a full scan have no change record, so each gets a
                            // synthetic one marked with operation U.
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
            // Passes null as the existing entity, whereas ExecutePut passes the record fetched
            // from the cloud.
            var entity = _PIZChiusureConteggiCassettoPortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            //Controllo se il pagamento esiste, nel caso non esistesse si procede con l'inserimento del pagamento in tabPagamenti e ModalitaIncasso
            if (entity is { chiusuraConteggioCassettoDtoSave: { ModalitaIncassoId: 0 } })
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Modalità incasso non trovata. Inserisco in tabPagamenti e ModalitaIncasso il pagamento con id {entity.IdPagamentoNonInAnagrafica}");
                // The returned wrapper must have IdCloud set by the payment mode post; if IdCloud
                // is null, .Value throws InvalidOperationException.
                var insertModalita = InsertPagamentoMancante(entity);
                entity.chiusuraConteggioCassettoDtoSave.ModalitaIncassoId = insertModalita.IdCloud.Value;
            }

            //Controllo se esiste la testata (puo accadere che la testata non sia arrivata correttamente causando il fallimento dei dettagli)
            if (entity.chiusuraConteggioCassettoDtoSave.ChiusuraId == 0)
            {
                // Returns true without sending anything, the same value as a successful upload, so
                // the result does not tell these two cases apart.
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa all'incasso con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            // Timeout is 120 seconds, or 120 * 1000 = 120000 milliseconds, cast to int.
            var restRequest = new RestRequest("/api/ChiusureConteggiCassetti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddBody(entity.chiusuraConteggioCassettoDtoSave);

            // The cloud id is saved locally only when both the response and its Id are non-null;
            // otherwise nothing is recorded, but the method still returns true.
            var res = SendRequest<ChiusuraConteggioCassettoDto>(restRequest, dueKeyWrapper);

            if (res != null)
            {
                if (res.Id != null)
                {
                    // The new cloud id travels on the same wrapper that AggiornaIdCloudDue
                    // receives.
                    dueKeyWrapper.IdCloud = res.Id.Value;
                    _PIZChiusureConteggiCassettoPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A missing cloud id means no cloud record is linked to this row, so the update falls
            // back to a full insert.
            long? idcloud = _PIZChiusureConteggiCassettoPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idcloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // The current cloud record is fetched first, so FromDbToDtoUpdate can combine it with
            // the local data.
            var restRequest = new RestRequest($"/api/ChiusureConteggiCassetti/{idcloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            var existedEntity = SendRequest<ChiusuraConteggioCassettoDto>(restRequest, dueKeyWrapper);
            var entity = _PIZChiusureConteggiCassettoPortingService.FromDbToDtoUpdate(dueKeyWrapper,existedEntity);
           
            //Controllo se il pagamento esiste, nel caso non esistesse si procede con l'inserimento del pagamento in tabPagamenti e ModalitaIncasso
            if (entity.chiusuraConteggioCassettoDtoSave.ModalitaIncassoId == 0)
            {
                // Same missing payment mode repair as in ExecutePost.
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Modalità incasso non trovata. Inserisco in tabPagamenti e ModalitaIncasso il pagamento con id {entity.IdPagamentoNonInAnagrafica}");
                var insertModalita = InsertPagamentoMancante(entity);
                entity.chiusuraConteggioCassettoDtoSave.ModalitaIncassoId = insertModalita.IdCloud.Value;
            }
            //Controllo se esiste la testata (puo accadere che la testata non sia arrivata correttamente causando il fallimento dei dettagli)
            if (entity.chiusuraConteggioCassettoDtoSave.ChiusuraId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa al totale con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            // Unlike the GET, this request sends the cloud id as a query string parameter rather
            // than in the path, and the response is not read.
            restRequest = new RestRequest("/api/ChiusureConteggiCassetti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("id", idcloud, ParameterType.QueryString);
            restRequest.AddBody(entity.chiusuraConteggioCassettoDtoSave);
            SendRequest<ChiusuraConteggioCassettoDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first int key is used.
            int primaryKey = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/ChiusureConteggiCassetti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = ((int)TimeSpan.FromSeconds(120).TotalMilliseconds),
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // ChiaveRaccordo is used as a format string: with primary key 42, each {0} placeholder
            // in it becomes 42.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_PIZChiusureConteggiCassettoPortingService.ChiaveRaccordo, primaryKey), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Both not-in-registry ids must have values, or .Value throws. The local id from
        /// AddPagamentoMancante becomes the only key of the wrapper that is posted, and callers
        /// read IdCloud from that wrapper.
        /// </summary>
        private DueKeyWrapper InsertPagamentoMancante(ChiusureConteggiCassettoObject chiusuraConteggio)
        {
            var idPagamento = _PIZChiusureIncassiPortingService.AddPagamentoMancante(chiusuraConteggio.IdPagamentoNonInAnagrafica.Value, chiusuraConteggio.IdTipoPagamentoNonInAnagrafica.Value);
            var dueKey = new DueKeyWrapper() { IntKeys = new[] { idPagamento } };
            _modalitaIncassoPortingRestService?.ExecutePost(dueKey);
            return dueKey;
        }
    }
}
