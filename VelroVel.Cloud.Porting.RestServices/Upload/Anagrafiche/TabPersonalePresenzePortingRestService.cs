/*
 * Uploads attendance ("Presenze") records to the cloud REST API at /api/Presenze. ExecutePorting
 * takes keys either from change tracking or from the configured all-tables query and passes each
 * key with a change row to the base ExecuteAction; any other porting type does nothing and returns
 * null. POST creates the record and stores the returned cloud id locally. PUT resolves the cloud
 * id locally or online, falling back to POST when none is found, then merges the data and updates.
 * DELETE removes the record by link key.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Presenze.Presenza;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabPersonalePresenzePortingRestService : PortingUploadRestService
    {
        #region Dichiarazioni

        /// <summary>
        /// Created once in the constructor; it maps local rows to DTOs, stores cloud ids and
        /// supplies the ChiaveRaccordo pattern used in lookups and deletes.
        /// </summary>
        private readonly TabPersonalePresenzePortingService _tabPersonalePresenzePortingService;

        #endregion

        #region Construtor

        public TabPersonalePresenzePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPersonalePresenzePortingService = new TabPersonalePresenzePortingService(optionManagerIdentifier);
        }

        #endregion

        #region Override


        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    var changeTrackingEntityItems = ChangeTrackingPortingService.GetChangededTable<TabPersonalePresenzeChangeTracking>(tabellaDue);
                    ChangeTrackingTotaleModificheEntita = changeTrackingEntityItems.Count;

                    // GetChangededTable ritora tutte le righe delle tabelle in changeTrack
                    foreach (var entity in changeTrackingEntityItems)
                    {
                        // Each row is keyed by its id field as the single IntKeys entry, which
                        // ExecutePut and ExecuteDelete read as IntKeys[0].
                        ExecuteAction(tabellaDue, entity, new DueKeyWrapper { IntKeys = new[] { entity.id } });
                    }

                    // Only this case returns the rows; the AllTables case breaks out and returns
                    // null.
                    return changeTrackingEntityItems;
                case CloudPortingType.AllTables:
                    {
                        // The query is taken from the AllTables_PortingTables entry whose
                        // TabellaDUE matches tabellaDue, and a new service instance runs it.
                        var allKeys = new TabPersonalePresenzePortingService(_optionManagerIdentifier).GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);

                        foreach (var keys in allKeys)
                        {
                            // Each key is sent with a synthetic change row marked "U", so every
                            // record goes through ExecuteAction as an update.
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, keys);
                        }
                    }
                    break;


            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var data = _tabPersonalePresenzePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest($"/api/Presenze", Method.POST, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(data);

            // The response is read as PresenzaDto. Without a returned Id, no cloud id is saved
            // locally, yet true is still returned.
            var dtoPresenza = base.SendRequest<PresenzaDto>(request, dueKeyWrapper);

            if (dtoPresenza != null)
            {
                if (dtoPresenza.Id != null)
                {
                    // The id is set on the wrapper before AggiornaIdCloudDue because that call
                    // reads it from the wrapper.
                    dueKeyWrapper.IdCloud = dtoPresenza.Id.Value;
                    _tabPersonalePresenzePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Tries the cloud id saved locally for this key first.
            var idCloud = _tabPersonalePresenzePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // If it is missing, the Presenze resource is searched online by the link key from
                // ChiaveRaccordo and IntKeys[0]. If that also fails, the record is created through
                // ExecutePost.
                idCloud = RecuperaIdCloudOnline<PresenzaDto>(dueKeyWrapper, "Presenze", string.Format(_tabPersonalePresenzePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _tabPersonalePresenzePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Loads the cloud copy so FromDbToDtoUpdate can build the update DTO on top of it.
            var requestGetEntity = new RestRequest($"/api/Presenze/{idCloud}", Method.GET, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var presenzaDto = base.SendRequest<PresenzaDto>(requestGetEntity, dueKeyWrapper);

            var tabPersonalePresenzeSaveDto = _tabPersonalePresenzePortingService?.FromDbToDtoUpdate(dueKeyWrapper, presenzaDto);


            var request = new RestRequest($"/api/Presenze", Method.PUT, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The id is sent as an "id" query parameter alongside the JSON body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(tabPersonalePresenzeSaveDto);

            base.SendRequest<PresenzaDto>(request, dueKeyWrapper);


            return true;
        }


        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The delete request uses the link key from IntKeys[0] as the "chiaveRaccordo" query
            // parameter rather than the cloud id.
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest($"/api/Presenze", Method.DELETE, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabPersonalePresenzePortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);

            base.SendRequest(request, dueKeyWrapper);
        }



        #endregion
    }
}
