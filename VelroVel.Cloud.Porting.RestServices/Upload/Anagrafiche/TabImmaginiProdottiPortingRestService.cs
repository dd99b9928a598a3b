/*
 * Pushes rows of a local image table to the cloud REST endpoint /api/Immagini. ExecutePorting
 * chooses which rows to send: either the changed rows from change tracking, each wrapped in a key
 * holding its idImmagine, or every id returned by a configured query, each passed to the inherited
 * ExecuteAction. ExecutePost, ExecutePut and ExecuteDelete turn one key into a POST, a GET
 * followed by a PUT, or a DELETE. After a POST the returned cloud id is written back locally
 * through AggiornaIdCloudDue, and ExecutePut falls back to ExecutePost when no cloud id is found
 * either locally or online.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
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
    public class TabImmaginiProdottiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor and shared by the POST, PUT and DELETE paths for DTO
        /// building, the key format and cloud id write-back; the AllTables branch creates its own
        /// separate instance.
        /// </summary>
        private readonly TabImmaginiProdottiPortingService _tabImmaginiProdottiPortingService;

        public TabImmaginiProdottiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabImmaginiProdottiPortingService = new TabImmaginiProdottiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var TabImmaginiProdotti = ChangeTrackingPortingService.GetChangededTable<TabImmaginiProdottiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The count is set before the loop, so the total is known before any row is
                    // sent.
                    ChangeTrackingTotaleModificheEntita = TabImmaginiProdotti.Count;
                    foreach (var x in TabImmaginiProdotti)
                    {
                        // The key holds a single int, idImmagine, which ExecutePut and
                        // ExecuteDelete read as IntKeys[0].
                        ExecuteAction(
                            tabellaDue,
                            x,
                            new DueKeyWrapper
                            {
                                IntKeys = new int[]
                                {
                                    x.idImmagine,
                                }
                            });
                    }
                    // Only the ChangeTracking branch returns the rows; AllTables falls through to
                    // return null.
                    return TabImmaginiProdotti;
                case CloudPortingType.AllTables:
                    var tabImmaginiProdottiPortingService = new TabImmaginiProdottiPortingService(_optionManagerIdentifier);
                    // Null when there is no option manager, no table config, or no entry for
                    // tabellaDue; if several entries match, the first one is used.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (var c in tabImmaginiProdottiPortingService.GetAllId(query))
                    {
                        // Every id gets the operation code "U", whatever the row's actual state.
                        ExecuteAction(
                            tabellaDue, 
                            new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, 
                            c);
                    }
                    break;
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            ImmagineDtoSave item = _tabImmaginiProdottiPortingService.FromDbToDtoInsert(dueKeyWrapper);
            // Discards a missing DTO or one with an empty original name, a zero RecordId or a zero
            // EntitaId, returning false without sending anything.
            if (string.IsNullOrEmpty(item?.NomeOriginaleImmagine) || item.RecordId == 0 || item.EntitaId == 0)
            {
                WriteDoubleLogInfo("IMMAGINE SCARTATA: probabilmente non si hanno i permessi di lettura.");
                return false;
            }

            var request = new RestRequest("/api/Immagini", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            request.AddJsonBody(item);

            // The cloud id is stored only when the response carries one; otherwise the method
            // still returns true.
            var risultatoInserimento = SendRequest<ImmagineDto>(request, dueKeyWrapper);
            if (risultatoInserimento != null)
            {
                if (risultatoInserimento.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = risultatoInserimento.Id.Value;
                    _tabImmaginiProdottiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Lookup order: the cloud id stored locally, then an online search by ChiaveRaccordo,
            // then an insert.
            var idCloud = _tabImmaginiProdottiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // IntKeys[0] is substituted into the ChiaveRaccordo format string to build the
                // search filter.
                var keysFilter = string.Format(_tabImmaginiProdottiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]);

                idCloud = RecuperaIdCloudOnline<ImmagineDto>(dueKeyWrapper, "Immagini", keysFilter);
                if (idCloud == null) //SE NON LO TROVO PROVO AD INSERIRLO!
                {
                    return ExecutePost(dueKeyWrapper);
                }
                // Same write-back as after a successful POST, here for an id found online rather
                // than created.
                _tabImmaginiProdottiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            var requestSingle = new RestRequest($"/api/Immagini/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            // The current cloud record is fetched so that FromDbToDtoUpdate can build the update
            // from both it and the local row.
            var immagineCloud = SendRequest<ImmagineDto>(requestSingle, dueKeyWrapper);

            var requestObject = _tabImmaginiProdottiPortingService.FromDbToDtoUpdate(dueKeyWrapper, immagineCloud);
            // Same discard rule as ExecutePost, but applied after the GET has already been sent.
            if (string.IsNullOrEmpty(requestObject?.NomeOriginaleImmagine) || requestObject.RecordId == 0 || requestObject.EntitaId == 0)
            {
                WriteDoubleLogInfo("IMMAGINE SCARTATA: probabilmente non si hanno i permessi di lettura.");
                return false;
            }

            var request = new RestRequest($"/api/Immagini", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // Unlike the GET, the id goes in the query string rather than the path.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(requestObject);
            // The response is not inspected; the method returns true once the request has been
            // sent.
            var risultatoPatch = SendRequest<ImmagineDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // No cloud id lookup happens here; the record is deleted by its ChiaveRaccordo built
            // from IntKeys[0].
            int chiaveRaccordo = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest($"/api/Immagini", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabImmaginiProdottiPortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
