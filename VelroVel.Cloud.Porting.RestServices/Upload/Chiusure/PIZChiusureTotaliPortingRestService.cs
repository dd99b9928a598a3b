/*
 * Uploads closing-total rows to the cloud resource /api/ChiusureTotali, in the same way as the
 * other porting REST services. ExecutePorting takes rows from change tracking or from every id
 * returned by the configured query, and passes each to the inherited ExecuteAction. Create and
 * update both check the mapped DTO's ChiusuraId. A zero value means the parent closing header is
 * missing: the row is logged as a non-blocking error and reported as handled. Update relies only
 * on the locally stored cloud id and creates the record when none is found. The field service is
 * shared by every override to map rows and store the returned cloud id.
 */
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraTotale;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Upload.Chiusure;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Chiusure
{
    public class PIZChiusureTotaliPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Maps local rows to DTOs, reads and writes the stored cloud id, and supplies the
        /// ChiaveRaccordo format used by delete.
        /// </summary>
        private readonly PIZChiusureTotaliPortingService _PIZChiusureTotaliPortingService;
        public PIZChiusureTotaliPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _PIZChiusureTotaliPortingService = new PIZChiusureTotaliPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Changed rows of tabellaDue. Their count goes into the inherited
                    // ChangeTrackingTotaleModificheEntita before any row is sent.
                    var listaChangedTracking = ChangeTrackingPortingService.GetChangededTable<PIZChiusureTotaliChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita =
                    listaChangedTracking.Count;
                    foreach (var itemChangeTracking in listaChangedTracking)
                    {
                        // Each row is keyed by its ID as the only int key.
                        ExecuteAction(tabellaDue, itemChangeTracking, new DueKeyWrapper()
                        {
                            IntKeys = new int[]
                            {
                            itemChangeTracking.ID
                            }
                        });
                    }

                    // Only the change-tracking branch returns the list. The others return null.
                    return listaChangedTracking;
                case CloudPortingType.AllTables:
                    // This local variable has the same name as the field, so inside this case it
                    // hides the field. It is a separate instance.
                    PIZChiusureTotaliPortingService _PIZChiusureTotaliPortingService = new PIZChiusureTotaliPortingService(_optionManagerIdentifier);
                    // The query is the one configured for the matching TabellaDUE. A null option
                    // identifier or TableConfig yields a null query.
                    var listaId = _PIZChiusureTotaliPortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);
                    foreach (var itemId in listaId.ToList())
                    {
                        // All ids are pushed as updates, marked "U".
                        ExecuteAction(tabellaDue, baseChangeTracking: new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, itemId);
                    }

                    break;
                default:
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
            ChiusuraTotaleDtoSave chiusuraTotaleDtoSave = _PIZChiusureTotaliPortingService.FromDbToDtoInsert(dueKeyWrapper);
            // A ChiusuraId of 0 means the header of the closing is missing. The row is not sent,
            // but true is returned, unlike a rejected row elsewhere, which returns false.
            if (chiusuraTotaleDtoSave.ChiusuraId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa al totale con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            RestRequest restRequest = new RestRequest("/api/ChiusureTotali", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // AddBody serializes according to the request's RequestFormat, here JSON.
            restRequest.AddBody(chiusuraTotaleDtoSave);
            var response = SendRequest<ChiusuraTotaleDto>(restRequest, dueKeyWrapper);

            // The returned cloud id is saved locally, so later updates of this row find it without
            // creating a new record.
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _PIZChiusureTotaliPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _PIZChiusureTotaliPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // No online search is done here. Any row without a locally stored cloud id is
                // created instead of updated.
                return ExecutePost(dueKeyWrapper);
            }

            RestRequest restRequest = new RestRequest($"/api/ChiusureTotali/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is fetched first, so FromDbToDtoUpdate can build the update
            // from it.
            var response = SendRequest<ChiusuraTotaleDto>(restRequest, dueKeyWrapper);
            var chiusuraTotaleDtoSave = _PIZChiusureTotaliPortingService.FromDbToDtoUpdate(dueKeyWrapper, response);
            // The update gets the same missing-header check as the create.
            if (chiusuraTotaleDtoSave.ChiusuraId == 0)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Testata mancante. La testata della chiusura relativa al totale con id {dueKeyWrapper.IntKeys[0]} non esiste");
                return true;
            }

            restRequest = new RestRequest($"/api/ChiusureTotali", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id travels as an "id" query parameter on the base path.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddBody(chiusuraTotaleDtoSave);
            SendRequest<ChiusuraTotaleDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first int key is used. It fills the ChiaveRaccordo format that identifies
            // the cloud record to delete.
            int id = dueKeyWrapper.IntKeys[0];
            RestRequest restRequest = new RestRequest("/api/ChiusureTotali", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("chiaveRaccordo", string.Format(_PIZChiusureTotaliPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
