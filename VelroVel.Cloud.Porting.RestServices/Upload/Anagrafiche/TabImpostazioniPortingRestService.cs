/*
 * Pushes rows of a local settings table to /api/Opzioni, following the same post, update and
 * delete flow as the other upload services. Around its writes it toggles a warehouse lock on the
 * local service: ExecutePut unlocks it first and relocks it in a finally block, and ExecutePost
 * relocks it after sending. To find the cloud id it combines the locally stored id with an online
 * search by ChiaveRaccordo, and when the two disagree the online result wins. Discarded settings
 * are logged and reported as true, and ExecutePut falls back to ExecutePost when no cloud id
 * exists.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Opzione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabImpostazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Shared by all operations for DTO building, the key format, cloud id write-back and the
        /// warehouse lock.
        /// </summary>
        private readonly TabImpostazioniPortingService _tabImpostazioniPortingService;

        public TabImpostazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabImpostazioniPortingService = new TabImpostazioniPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var item = _tabImpostazioniPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // A null DTO means the setting is skipped; unlike image discards, this returns true.
            if (item == null)
            {
                WriteDoubleLogInfo("IMPOSTAZIONE SCARTATA.");
                return true;
            }

            var request = new RestRequest("/api/Opzioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            request.AddJsonBody(item);
            var risultatoInserimento = SendRequest<OpzioneDto>(request, dueKeyWrapper);

            // The cloud id is persisted only when the response carries one.
            if (risultatoInserimento != null)
            {
                if (risultatoInserimento.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = risultatoInserimento.Id.Value;
                    _tabImpostazioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Runs after the request whether or not an id came back; the discard path returns
            // earlier and skips it.
            _tabImpostazioniPortingService.AttivaCurrentWarehouseIsLocked();
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Unlocking comes first. The warehouse is relocked on every exit from this method,
            // including discarded settings and failed requests.
            _tabImpostazioniPortingService.DisattivaCurrentWarehouseIsLocked();
            try
            {
                // The local id is checked against the online one, and when both exist but differ
                // the local id is dropped. Example: local 10, online 15 makes idCloud null, the
                // second search returns 15, and 15 is written back.
                var idCloud = _tabImpostazioniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
                var idRicercatoPerChiaveRaccordo = RecuperaIdCloudOpzioneOnlineDaChiaveRaccordo(dueKeyWrapper);
                if (idCloud.HasValue && idRicercatoPerChiaveRaccordo.HasValue && idCloud != idRicercatoPerChiaveRaccordo)
                {
                    idCloud = null;
                }

                if (idCloud == null)
                {
                    // This repeats the online search, which also sets dueKeyWrapper.IdCloud, so
                    // AggiornaIdCloudDue receives the id that was found.
                    idCloud = RecuperaIdCloudOpzioneOnlineDaChiaveRaccordo(dueKeyWrapper);
                    if (idCloud == null) //SE NON LO TROVO PROVO AD INSERIRLO!
                    {
                        // When PUT falls back to POST, POST relocks the warehouse and the finally
                        // block relocks it again.
                        return ExecutePost(dueKeyWrapper);
                    }
                    _tabImpostazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
                // The one-argument overload acts as a pre-check, so a discarded setting never
                // triggers the GET; the finally block still relocks.
                if (_tabImpostazioniPortingService?.FromDbToDtoUpdate(dueKeyWrapper) == null)
                {
                    WriteDoubleLogInfo("IMPOSTAZIONE SCARTATA.");
                    return true;
                }

                var requestSingle = new RestRequest($"/api/Opzioni/{idCloud}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };

                var opzioneCloud = SendRequest<OpzioneDto>(requestSingle, dueKeyWrapper);

                // The update DTO is built again, this time with the cloud record that was just
                // fetched.
                var requestObject = _tabImpostazioniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, opzioneCloud);
                if (requestObject == null)
                {
                    WriteDoubleLogInfo("IMPOSTAZIONE SCARTATA.");
                    return true;
                }

                // Here the id goes in the path, not in the query string.
                var request = new RestRequest($"/api/Opzioni/{idCloud}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                request.AddJsonBody(requestObject);
                // The response is not inspected; true is returned after the finally block relocks.
                var risultatoPatch = SendRequest<OpzioneDto>(request, dueKeyWrapper);
            }
            finally
            {
                // The warehouse is relocked on every path out of the update.
                _tabImpostazioniPortingService.AttivaCurrentWarehouseIsLocked();
            }
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletes by ChiaveRaccordo built from IntKeys[0], without looking up a cloud id.
            int chiaveRaccordo = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest($"/api/Opzioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabImpostazioniPortingService?.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Despite its name, this variable holds the list of changed rows, not a
                    // service.
                    var tabImpostazioniPortingService = ChangeTrackingPortingService.GetChangededTable<TabImpostazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = tabImpostazioniPortingService.Count;
                    foreach (var x in tabImpostazioniPortingService)
                    {
                        ExecuteAction(
                            tabellaDue,
                            x,
                            new DueKeyWrapper
                            {
                                IntKeys = new int[]
                                {
                                    x.idImpostazione,
                                }
                            });
                    }
                    return tabImpostazioniPortingService;
                case CloudPortingType.AllTables:
                    var tabImpostazioniPortingService2 = new TabImpostazioniPortingService(_optionManagerIdentifier);
                    // Null when no configured entry matches tabellaDue; if several match, the
                    // first query is used.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (var c in tabImpostazioniPortingService2.GetAllId(query))
                    {
                        // Every id is sent with operation code "U", the same as for images.
                        ExecuteAction(
                            tabellaDue, 
                            new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, 
                            c);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Sends a GET to /api/Opzioni/ChiaveRaccordo and takes the Id of the first element
        /// returned. As a side effect it sets dueKeyWrapper.IdCloud, and it returns null when the
        /// response is null, the list is empty, or the first Id is null.
        /// </summary>
        protected long? RecuperaIdCloudOpzioneOnlineDaChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = null;

            var requestSingleCloudId = new RestRequest($"/api/Opzioni/ChiaveRaccordo", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            requestSingleCloudId.AddParameter("chiaveRaccordo", string.Format(_tabImpostazioniPortingService?.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]), ParameterType.QueryString);

            var entitiesRemote = SendSimpleRequest<List<OpzioneDto>>(requestSingleCloudId);
            if (entitiesRemote != null)
            {
                // When several remote records share the key, only the first one is used.
                var entityCurrent = entitiesRemote.FirstOrDefault();
                if (entityCurrent != null && entityCurrent.Id != null)
                {
                    idCloud = entitiesRemote?.FirstOrDefault()?.Id.Value;
                    dueKeyWrapper.IdCloud = idCloud;
                }
            }

            return idCloud;
        }
    }
}
