/*
 * Synchronises rows of the PIZ_tabTavoli table, keyed by idTavolo, with the cloud endpoint
 * /api/Posizioni/Tavoli as PosizioneDto objects. ExecutePorting picks rows either from
 * change-tracking output or from a configured all-rows query, and ExecuteImportEntity picks a
 * single row; both pass each row to the inherited ExecuteAction. PIZTabTavoliPortingService builds
 * the DTOs from database rows, resolves a stored cloud Id from the local key, and is given back
 * the cloud Id after a create or a successful lookup. ExecutePut falls back first to an online
 * search and then to ExecutePost when no cloud Id is known.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabTavoliPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Mapping and cloud-Id service for this table, created once in the constructor with the
        /// same option identifier and reused by every Execute method.
        /// </summary>
        private readonly PIZTabTavoliPortingService _pizTabTavoliPortingService;

        public PIZTabTavoliPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabTavoliPortingService = new PIZTabTavoliPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Passing null as the second argument builds an insert DTO with no existing cloud
            // record to merge into; ExecutePut instead passes the record fetched by GET.
            var posizioneDtoSave = _pizTabTavoliPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);
            var request = new RestRequest($"/api/Posizioni/Tavoli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(posizioneDtoSave);
            // The response is deserialized as PosizioneDto; a null result or one without Id leaves
            // the local record without a cloud Id.
            var savedPosizioneDto = SendRequest<PosizioneDto>(request, dueKeyWrapper);

            if (savedPosizioneDto != null)
            {
                if (savedPosizioneDto.Id.HasValue)
                {
                    // IdCloud is set on the wrapper before AggiornaIdCloudDue so that call can
                    // read the new cloud Id from it.
                    dueKeyWrapper.IdCloud = savedPosizioneDto.Id.Value;
                    _pizTabTavoliPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Returns true even when the POST produced no saved DTO.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud Id is resolved in three steps: the locally stored mapping, then an online
            // search, then a fresh POST if both fail.
            var idCloudPosizioneDtoPut = _pizTabTavoliPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloudPosizioneDtoPut == null)
            {
                // Provo a recuperare da CLOUD
                idCloudPosizioneDtoPut = RecuperaIdCloudOnline<PosizioneDto>(dueKeyWrapper, "Posizioni/Tavoli", "",
                    $"Codice EqualTo ('{dueKeyWrapper.IntKeys[0]}') And ChiaveRaccordo Contains ('PIZ_tabTavoli.idTavolo:{dueKeyWrapper.IntKeys[0]}')");
                // With no cloud match the row is created instead, and the POST result becomes this
                // method's result.
                if (idCloudPosizioneDtoPut == null)
                {
                    // Eseguo una post
                    return ExecutePost(dueKeyWrapper);
                }

                // Se ho trovato il risultato, aggiorno il campo IdCloud
                _pizTabTavoliPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }


            // The current cloud record is fetched first so FromDbToDtoUpdate can apply the local
            // values onto it before the PUT.
            var requestGet =
                new RestRequest($"/api/Posizioni/Tavoli/{idCloudPosizioneDtoPut}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
            var savedPosizioneDto = SendRequest<PosizioneDto>(requestGet, dueKeyWrapper);
            var result = _pizTabTavoliPortingService?.FromDbToDtoUpdate(dueKeyWrapper, savedPosizioneDto);
            var request =
                new RestRequest($"/api/Posizioni/Tavoli/{idCloudPosizioneDtoPut}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
            request.AddJsonBody(result);
            // The PUT response is not inspected; the method reports true regardless.
            SendRequest<PosizioneDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key, idTavolo, identifies the row.
            var intKey = dueKeyWrapper.IntKeys[0];
            var request =
                new RestRequest($"/api/Posizioni/Tavoli", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

            // The delete targets the cloud record by its link key, formatted from the service's
            // ChiaveRaccordo pattern with idTavolo, not by cloud Id.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabTavoliPortingService.ChiaveRaccordo, intKey), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                {
                    var changeTrackingResult = ChangeTrackingPortingService.
                        GetChangededTable<PIZTabTavoliChangeTracking>(tabellaDue,
                            CloudPortingType.ChangeTracking);
                    // Stored as the total number of changed entities to process in this run.
                    ChangeTrackingTotaleModificheEntita = changeTrackingResult.Count;
                    foreach (var riga in changeTrackingResult)
                    {
                        // Each change row is wrapped with its idTavolo as the single key and
                        // tagged as change tracking.
                        ExecuteAction(tabellaDue, riga, new DueKeyWrapper()
                        {
                            IntKeys = new int[] {riga.idTavolo
                    },
                            CloudPortingType = CloudPortingType.ChangeTracking
                        });
                    }

                    // Only the change-tracking branch returns the rows; the AllTables branch falls
                    // through to return null.
                    return changeTrackingResult;
                }
                case CloudPortingType.AllTables:
                {
                    var pizTabTavoliPortingService =
                        new PIZTabTavoliPortingService(_optionManagerIdentifier);
                    // The id query comes from the AllTables configuration entry whose TabellaDUE
                    // equals the given table name.
                    var ids = pizTabTavoliPortingService.GetAllId(
                        _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                            .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);

                    foreach (var id in ids)
                    {
                        // Every id gets a synthetic change record with operation "U", so every row
                        // is handled as an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U",
                        }, id);
                    }

                    break;
                }
            }

            return null;
        }
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var intKey = dueKeyWrapper.IntKeys[0];

            // The change-tracking read is narrowed to the one row whose idTavolo equals the
            // requested key.
            var changeTrackingResult = ChangeTrackingPortingService.
                GetChangededTable<PIZTabTavoliChangeTracking>("PIZ_tabTavoli",
                    $"idTavolo = {intKey}");

            if (changeTrackingResult != null && changeTrackingResult.Any())
            {
                var changeTracking = changeTrackingResult.FirstOrDefault();

                // Only the first matching change row is processed, keeping the caller's
                // CloudPortingType.
                ExecuteAction(tabellaDue:"PIZ_tabTavoli",
                    baseChangeTracking: changeTracking,
                    new DueKeyWrapper()
                    {
                        IntKeys = new int[]
                        {
                            changeTracking.idTavolo
                        },
                        CloudPortingType = dueKeyWrapper.CloudPortingType

                    });
            }

            // Returns true even when no change row matched the key.
            return true;
        }
    }
}
