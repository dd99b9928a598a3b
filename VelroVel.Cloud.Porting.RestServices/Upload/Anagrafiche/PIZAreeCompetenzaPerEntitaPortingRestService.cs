/*
 * Uploads rows of one local table to the cloud resource /api/AreeCompetenzeAssociazioni.
 * ExecutePorting picks the rows, either from change tracking or from every id returned by a
 * configured query, and hands each one to the inherited ExecuteAction inside a DueKeyWrapper. The
 * create, update and delete overrides here build the RestSharp requests. Update looks for the
 * cloud id first locally, then online by ChiaveRaccordo, and creates the record when neither
 * lookup finds it. The field service built in the constructor is shared by every override to map
 * rows to DTOs and to store the cloud id they get back.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenzaAssociazione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZAreeCompetenzaPerEntitaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once per instance. It maps the local row to the save DTO, finds and stores the
        /// cloud id, and supplies the ChiaveRaccordo format.
        /// </summary>
        private readonly PIZAreeCompetenzaPerEntitaPortingService _pizAreeCompetenzaPerEntitaPortingService;
        public PIZAreeCompetenzaPerEntitaPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizAreeCompetenzaPerEntitaPortingService = new PIZAreeCompetenzaPerEntitaPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // The inherited ChangeTrackingTotaleModificheEntita records how many changed
                    // rows this run found.
                    var listaChangedTracking = ChangeTrackingPortingService.GetChangededTable<PIZAreeCompetenzaPerEntitaChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = listaChangedTracking.Count;

                    foreach (var itemChangeTracking in listaChangedTracking)
                    {
                        // Each changed row is keyed by its ID alone, as the only entry in IntKeys.
                        ExecuteAction(tabellaDue, itemChangeTracking, new DueKeyWrapper()
                        {
                            IntKeys = new int[]
                            {
                                itemChangeTracking.ID
                            }
                        });
                    }

                    // Only this branch returns the list. AllTables and unknown types fall through
                    // and return null.
                    return listaChangedTracking;

                case CloudPortingType.AllTables:
                    // A separate service instance, built from the same option identifier, is used
                    // only to read the ids.
                    PIZAreeCompetenzaPerEntitaPortingService pizAreeCompetenzaPerEntitaPortingService = new PIZAreeCompetenzaPerEntitaPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables entry whose TabellaDUE matches
                    // tabellaDue. If the option identifier or TableConfig is null, the
                    // null-conditional chain passes a null query.
                    var listaId = pizAreeCompetenzaPerEntitaPortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);
                    foreach (var itemId in listaId.ToList())
                    {
                        // Every existing id goes through the update path, marked "U", whether or
                        // not the row already exists in the cloud.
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
            // A null DTO means the mapping service rejected the row. The row is logged and
            // skipped, and false is returned.
            AreaCompetenzaAssociazioneDtoSave areaCompetenzaAssociazioneDtoSave = _pizAreeCompetenzaPerEntitaPortingService.FromDbToDtoInsert(dueKeyWrapper);
            if (areaCompetenzaAssociazioneDtoSave == null)
            {
                WriteDoubleLogInfo("Record scartato per motivazioni valide.");
                return false;
            }

            // Timeout is in milliseconds, so each call may wait up to 120 seconds.
            RestRequest restRequest = new RestRequest("/api/AreeCompetenzeAssociazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddJsonBody(areaCompetenzaAssociazioneDtoSave);
            var response = SendRequest<AreaCompetenzaAssociazioneDto>(restRequest, dueKeyWrapper);

            // The id the cloud returns is written back, so a later ExecutePut finds it locally and
            // skips the online lookup.
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _pizAreeCompetenzaPerEntitaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Returns true even when no response or id came back.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The id is resolved in order: local mapping, then an online search by ChiaveRaccordo
            // formatted with the first int key, then a fallback to a create.
            long? idCloud = _pizAreeCompetenzaPerEntitaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                idCloud = RecuperaIdCloudOnline<AreaCompetenzaAssociazioneDto>(dueKeyWrapper, "AreeCompetenzeAssociazioni", string.Format(_pizAreeCompetenzaPerEntitaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // Reached only when the online lookup found an id. The mapping is then saved
                // through AggiornaIdCloudDue.
                _pizAreeCompetenzaPerEntitaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Reads the current cloud record first, so FromDbToDtoUpdate can build the update DTO
            // from both it and the local row.
            RestRequest restRequest = new RestRequest($"/api/AreeCompetenzeAssociazioni/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var response = SendRequest<AreaCompetenzaAssociazioneDto>(restRequest, dueKeyWrapper);
            var areaCompetenzaAssociazioneDtoSave = _pizAreeCompetenzaPerEntitaPortingService.FromDbToDtoUpdate(dueKeyWrapper, response);

            if (areaCompetenzaAssociazioneDtoSave == null)
            {
                WriteDoubleLogInfo("Record scartato per motivazioni valide.");
                return false;
            }

            // Unlike the GET, the PUT carries the cloud id as an "id" query parameter, not in the
            // path.
            restRequest = new RestRequest($"/api/AreeCompetenzeAssociazioni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddJsonBody(areaCompetenzaAssociazioneDtoSave);
            // The PUT response is discarded. Any non-rejected row returns true.
            SendRequest<AreaCompetenzaAssociazioneDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The delete is addressed by ChiaveRaccordo built from the local key, so no cloud id
            // lookup is needed before it.
            int id = dueKeyWrapper.IntKeys[0];
            RestRequest restRequest = new RestRequest("/api/AreeCompetenzeAssociazioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("chiaveRaccordo", string.Format(_pizAreeCompetenzaPerEntitaPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
