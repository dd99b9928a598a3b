/*
 * Uploads cash-register ("Casse") records to the cloud REST API at /api/Casse. ExecutePorting
 * chooses where the keys come from: change-tracked rows, every id returned by the configured
 * all-tables query, or a bulk SQL pass. Each key is passed with a change row to the base
 * ExecuteAction. The POST, PUT and DELETE overrides build RestSharp requests with a 120-second
 * timeout and Newtonsoft serialization. TabCassePortingService builds the DTOs, records the
 * returned cloud id through AggiornaIdCloudDue and supplies the ChiaveRaccordo pattern; ExecutePut
 * falls back to ExecutePost when no cloud id exists locally or online.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabCassePortingRestService : PortingUploadRestService
    {
        #region Dichiarazioni

        /// <summary>
        /// Created once in the constructor and shared by the POST, PUT, DELETE and AllTablesSql
        /// paths, which also take the ChiaveRaccordo pattern from it.
        /// </summary>
        private readonly TabCassePortingService _cassaPortingService;

        #endregion

        #region Construtor

        public TabCassePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _cassaPortingService = new TabCassePortingService(optionManagerIdentifier);
        }

        #endregion

        #region Override


        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    var changeTrackingEntityItems = ChangeTrackingPortingService.GetChangededTable<TabCasseChangeTracking>(tabellaDue);
                    ChangeTrackingTotaleModificheEntita = changeTrackingEntityItems.Count;

                    // GetChangededTable ritora tutte le righe delle tabelle in changeTrack
                    foreach (var entity in changeTrackingEntityItems)
                    {
                        // Each row is keyed by its IdCassa alone, as a one-element IntKeys array;
                        // ExecutePut and ExecuteDelete read it back as IntKeys[0].
                        ExecuteAction(tabellaDue, entity, new DueKeyWrapper { IntKeys = new[] { entity.IdCassa } });
                    }
                    // Only the ChangeTracking case returns the rows; the other cases break out and
                    // return null.
                    return changeTrackingEntityItems;
                case CloudPortingType.AllTables:
                    {
                        // The query comes from the AllTables_PortingTables entry whose TabellaDUE
                        // equals tabellaDue, and a new service instance runs it instead of the
                        // field.
                        var allKeys = new TabCassePortingService(_optionManagerIdentifier).GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);

                        foreach (var keys in allKeys)
                        {
                            // Every key gets a synthetic change row with SYS_CHANGE_OPERATION "U",
                            // so each existing record reaches ExecuteAction as an update.
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, keys);
                        }
                    }
                    break;

                case CloudPortingType.AllTablesSql:
                    {
                        // The shared CasseDtoSave list is replaced with an empty one before the
                        // bulk conversion. The wrapper passed on carries only the porting type and
                        // no keys, and the result is not kept here.
                        _optionManagerIdentifier.CasseDtoSave = new List<CassaDtoSave>();

                        _cassaPortingService.FromDbToDtoInsert(new DueKeyWrapper { CloudPortingType = cloudPortingType });
                    }
                    break;
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var data = _cassaPortingService.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest($"/api/Casse", Method.POST, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(data);

            // The response is deserialized into CassaDto. A null result or a missing Id leaves the
            // local record without a cloud id, but the method still returns true.
            var dtoCassa = base.SendRequest<CassaDto>(request, dueKeyWrapper);

            if (dtoCassa != null)
            {
                if (dtoCassa.Id != null)
                {
                    // The id is stored in the wrapper first because AggiornaIdCloudDue receives
                    // only the wrapper.
                    dueKeyWrapper.IdCloud = dtoCassa.Id.Value;
                    _cassaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First looks for the cloud id already stored locally for this key.
            var idCloud = _cassaPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // Otherwise searches the Casse resource online by link key, built by formatting
                // IntKeys[0] into the ChiaveRaccordo pattern. If that also finds nothing, the
                // record is created with POST instead.
                idCloud = RecuperaIdCloudOnline<CassaDto>(dueKeyWrapper, "Casse", string.Format(_cassaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _cassaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Fetches the current cloud entity so FromDbToDtoUpdate can merge the local values
            // into it before the PUT.
            var requestGetEntity = new RestRequest($"/api/Casse/{idCloud}", Method.GET, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var cassaDto = base.SendRequest<CassaDto>(requestGetEntity, dueKeyWrapper);

            var tabCasseSaveDto = _cassaPortingService?.FromDbToDtoUpdate(dueKeyWrapper, cassaDto);


            var request = new RestRequest($"/api/Casse", Method.PUT, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id goes in the query string as "id", and the merged DTO is the JSON body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(tabCasseSaveDto);

            base.SendRequest<CassaDto>(request, dueKeyWrapper);


            return true;
        }


        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion is keyed by the link key built from IntKeys[0], not by cloud id, so no id
            // lookup is needed.
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest($"/api/Casse", Method.DELETE, DataFormat.Json)
            {
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_cassaPortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);

            base.SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Importazione di una sola entità
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            // Reads tabCasse change tracking filtered to this one key; for example, IntKeys[0] =
            // 12 gives the filter "idCassa = 12".
            var tabellaDueDaEsportare = ChangeTrackingPortingService.GetChangededTable<TabCasseChangeTracking>("tabCasse", string.Format("idCassa = {0}", chiaveRaccordo));

            if (tabellaDueDaEsportare != null && tabellaDueDaEsportare.Any())
            {
                var entity = tabellaDueDaEsportare.FirstOrDefault();

                // Only the first matching row is processed, with a new wrapper holding its IdCassa
                // and the caller's porting type. When nothing matches, nothing is sent and true is
                // still returned.
                ExecuteAction("tabCasse", entity,
                    new DueKeyWrapper { IntKeys = new[] { entity.IdCassa }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            return true;
        }

        #endregion
    }
}
