/*
 * Uploads payment-closure records (incassi) from the local database to the cloud REST API at
 * /api/ChiusureIncassi, either from change-tracking rows or from a full list of ids.
 * ExecutePorting builds a DueKeyWrapper per record and hands it to the base class's ExecuteAction.
 * ExecutePost and ExecutePut build a DTO through PIZChiusureIncassiPortingService. When the
 * record's payment method has no match, they first insert it locally and post it through
 * ModalitaIncassoPortingRestService. When the parent closure header has no match, they skip the
 * record. After a successful POST, the cloud id is written back to the local row.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraIncasso;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Pagamenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Chiusure;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Chiusure
{
    public class PIZChiusureIncassiPortingRestService : PortingUploadRestService
    {
        private readonly PIZChiusureIncassiPortingService _PIZChiusureIncassiPortingService;
        /// <summary>
        /// Posts a newly inserted missing payment method to the cloud so its cloud id can be used
        /// on the incasso being saved.
        /// </summary>
        private readonly ModalitaIncassoPortingRestService _modalitaIncassoPortingRestService;


        public PIZChiusureIncassiPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _PIZChiusureIncassiPortingService = new PIZChiusureIncassiPortingService(optionManagerIdentifier);
            _modalitaIncassoPortingRestService = new ModalitaIncassoPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // The ChangeTracking branch returns the list of changed rows, while the AllTables
            // branch falls through to return null.
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var listaChiusureModificateIncasso =
                        ChangeTrackingPortingService.GetChangededTable<PIZChiusureIncassiChangeTracking>(tabellaDue,
                            CloudPortingType.ChangeTracking);
                    // The total is stored before any row is processed, so it counts every changed
                    // row whether or not its upload succeeds.
                    ChangeTrackingTotaleModificheEntita = listaChiusureModificateIncasso.Count;

                    foreach (var pizChiusureIncassi in listaChiusureModificateIncasso)
                        ExecuteAction(tabellaDue, pizChiusureIncassi, new DueKeyWrapper
                        {
                            IntKeys = new[] { pizChiusureIncassi.ID }
                        });

                    return listaChiusureModificateIncasso;
                case CloudPortingType.AllTables:
                    var pizChiusuraIncassoService = new PIZChiusureIncassiPortingService(_optionManagerIdentifier);
                    // Evaluates to null when there is no config or no AllTables entry matches
                    // tabellaDue, and that null is passed to GetAllId unchanged.
                    var queryGetAllId =
                        _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x =>
                            x.TabellaDUE == tabellaDue)?.Query;
                    var listaChiusureIncassi = pizChiusuraIncassoService.GetAllId(queryGetAllId: queryGetAllId);
                    foreach (var chiusuraIncasso in listaChiusureIncassi)
                    {
                        // Every id from the full list is labelled as an update ("U") and comes
                        // with a fresh BaseChangeTracking that carries no other change data.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, chiusuraIncasso);
                    }

                    break;
            }

            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var chiusuraIncassi =
                _PIZChiusureIncassiPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // Modalità di incasso non esistente; aggiungo il pagamento e accetto
            if (chiusuraIncassi != null && (chiusuraIncassi.ChiusuraIncassoDtoSave.ModalitaIncassoId == 0))
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Modalità incasso non trovata. Inserisco in tabPagamenti e ModalitaIncasso il pagamento con id {chiusuraIncassi.IdPagamentoNonInAnagrafica}");

                var dueIdPagamentoMancante = InsertPagamentoMancante(chiusuraIncassi);
                // The id is taken from the wrapper that
                // ModalitaIncassoPortingRestService.ExecutePost has just processed.
                chiusuraIncassi.ChiusuraIncassoDtoSave.ModalitaIncassoId = (long)dueIdPagamentoMancante.IdCloud;
            }

            //Chiusura non esistente; si scarta l'incasso con un warning logging
            if (chiusuraIncassi.ChiusuraIncassoDtoSave.ChiusuraId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa all'incasso con id {dueKeyWrapper.IntKeys[0]} non esiste");
                // Returns the same true as a successful send, although nothing is sent to the
                // cloud.
                return true;
            }

            // The timeout is 120000 ms, which is two minutes per request.
            var client = new RestSharp.RestRequest("/api/ChiusureIncassi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            client.AddJsonBody(chiusuraIncassi.ChiusuraIncassoDtoSave);

            // The cloud id is stored locally only when the response has a body with an Id, so a
            // null or id-less response leaves the local row unchanged.
            var result = this.SendRequest<ChiusuraIncassoDto>(client, dueKeyWrapper);
            if (result != null)
            {
                if (result.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;

                    _PIZChiusureIncassiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            //Recupero ChiusuraIncasso id.
            var idCloud =
                _PIZChiusureIncassiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // A record with no stored cloud id has never been uploaded, so the update becomes an
            // insert. Every path through ExecutePost and ExecutePut returns true.
            if (idCloud == null)
                return ExecutePost(dueKeyWrapper);

            var client = new RestSharp.RestRequest($"/api/ChiusureIncassi/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Fetches the current cloud record so that FromDbToDtoUpdate can build the update from
            // it together with the local row.
            var chiusuraIncassoTest = this.SendRequest<ChiusuraIncassoDto>(client, dueKeyWrapper);

            var chiusuraIncassi = _PIZChiusureIncassiPortingService.FromDbToDtoUpdate(dueKeyWrapper, chiusuraIncassoTest);

            // Modalità di incasso non esistente; aggiungo il pagamento e accetto
            if (chiusuraIncassi.ChiusuraIncassoDtoSave.ModalitaIncassoId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Modalità incasso non trovata. Inserisco in tabPagamenti e ModalitaIncasso il pagamento con id {chiusuraIncassi.IdPagamentoNonInAnagrafica}");

                var dueIdPagamentoMancante = InsertPagamentoMancante(chiusuraIncassi);
                chiusuraIncassi.ChiusuraIncassoDtoSave.ModalitaIncassoId = (long)dueIdPagamentoMancante.IdCloud;
            }

            //Chiusura non esistente; si scarta l'incasso con un warning logging
            if (chiusuraIncassi.ChiusuraIncassoDtoSave.ChiusuraId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa all'incasso con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            var client_POST_PUT = new RestSharp.RestRequest("/api/ChiusureIncassi", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id goes in the id query parameter, while the body holds the rebuilt DTO.
            client_POST_PUT.AddParameter("id", idCloud, ParameterType.QueryString);
            client_POST_PUT.AddJsonBody(chiusuraIncassi.ChiusuraIncassoDtoSave);

            this.SendRequest<ChiusuraIncassoDto>(client_POST_PUT, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idDue = dueKeyWrapper.IntKeys[0];
            var client = new RestSharp.RestRequest("/api/ChiusureIncassi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Deletion does not need the cloud id: the local id is placed into the ChiaveRaccordo
            // format string to form the chiaveRaccordo query value.
            client.AddParameter("chiaveRaccordo", string.Format(_PIZChiusureIncassiPortingService.ChiaveRaccordo, idDue),
                ParameterType.QueryString);

            this.SendRequest(client, dueKeyWrapper);
        }

        private DueKeyWrapper InsertPagamentoMancante(ChiusureIncassiObject chiusuraIncassi)
        {
            // Inserts the unmatched payment locally from the incasso's payment id and payment-type
            // id, and gets back the new local key.
            var idPagamentoNuovo = _PIZChiusureIncassiPortingService.AddPagamentoMancante(
                                    (int)chiusuraIncassi.IdPagamentoNonInAnagrafica,
                                    (int)chiusuraIncassi.IdTipoPagamentoNonInAnagrafica);

            var dueIdPagamentoMancante = new DueKeyWrapper
            {
                IntKeys = new[] { idPagamentoNuovo }
            };

            // The same wrapper is returned, so whatever ExecutePost set on it, including IdCloud,
            // reaches the caller.
            _modalitaIncassoPortingRestService?.ExecutePost(dueIdPagamentoMancante);

            return dueIdPagamentoMancante;

        }
    }
}
