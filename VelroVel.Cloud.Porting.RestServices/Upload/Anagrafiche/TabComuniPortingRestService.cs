/*
 * Uploads rows of a local municipalities table to the cloud "/api/Comuni" REST resource.
 * TabComuniPortingService reads and converts the local rows, and the base class's SendRequest
 * helpers send each request. ExecutePorting picks the keys to process, either from change tracking
 * or from the configured all-tables query, and passes each one to the base class's ExecuteAction.
 * ExecutePut sends a PUT when a cloud id is stored locally and otherwise falls back to
 * ExecutePost. ExecuteGet and ExecutePost save any cloud id the server returns through
 * AggiornaIdCloudDue. ExecuteGet also chains into ExecutePut for the local row with the matched
 * code.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Comune;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabComuni;
using System.Linq;
using RestSharp;
using VelroVel.Cloud.Porting.Init;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Every request built here uses JSON, a 120000 ms timeout and the shared Newtonsoft
    /// serializer.
    /// </summary>
    public class TabComuniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Shared by all the Execute methods to read local rows and to store or look up the linked
        /// cloud id.
        /// </summary>
        private readonly TabComuniPortingService _comunePortingService;

        public TabComuniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _comunePortingService = new TabComuniPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Finds a cloud record by the code in StringKey, links it to the local row, and then
        /// pushes the local data onto it.
        /// </summary>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            //valori chiave previsti
            // condizione dueKeyWrapper.StringKey = codice(ComuniDue)
            // dueKeyWrapper.IntKeys[0]=id(ComuniDue)

            var request = new RestRequest("/api/Comuni", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The code is placed inside single quotes in a "$filter" query-string parameter.
            request.AddOrUpdateParameter("$filter", "Codice equalto ('" + dueKeyWrapper.StringKey + "')", ParameterType.QueryString);

            var entity = SendRequestForQueryResult<ComuneDto>(request, dueKeyWrapper);

            // Only the first returned item is used. With no items, or a null Id, nothing is stored
            // and no update follows.
            if (entity?.Items?.FirstOrDefault()?.Id != null)
            {
                dueKeyWrapper.IdCloud = entity?.Items?.FirstOrDefault()?.Id.Value;
                _comunePortingService.AggiornaIdCloudDue(dueKeyWrapper);

                if (!string.IsNullOrWhiteSpace(dueKeyWrapper.StringKey))
                {
                    // The local id is looked up from the code so that ExecutePut can run with a
                    // key it understands.
                    int? idDue = _comunePortingService.GetIdDueFromCodiceComune(dueKeyWrapper.StringKey);

                    if (idDue != null)
                    {
                        // The new wrapper carries only the local id. ExecutePut resolves the cloud
                        // id from that key, and if none is found it posts the row as new.
                        ExecutePut(new DueKeyWrapper { IntKeys = new int[] { (int)idDue } });
                    }
                }
            }


        }

        /// <summary>
        /// The local row is converted with no existing cloud DTO, which is the null argument. The
        /// method returns true whatever the server answers.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            //valori chiave previsti
            // condizione dueKeyWrapper.StringKey = codice(ComuniDue)
            // dueKeyWrapper.IntKeys[0]=id(ComuniDue)

            var convertito = _comunePortingService.FromDbToDtoInsert(dueKeyWrapper, null);



            var request = new RestRequest("/api/Comuni", Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(convertito);

            var entity = SendRequest<ComuneDto>(request, dueKeyWrapper);

            if (entity != null)
            {
                if (entity.Id != null)
                {
                    // Saving the returned id lets later calls to ExecutePut find the record and
                    // update it instead of posting it again.
                    dueKeyWrapper.IdCloud = entity.Id.Value;
                    _comunePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            //valori chiave previsti
            // condizione dueKeyWrapper.StringKey = codice(ComuniDue)
            // dueKeyWrapper.IntKeys[0]=id(ComuniDue)

            var idCloud = _comunePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // No link is stored locally, so the row is created in the cloud instead.
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }


            var request = new RestRequest($"/api/Comuni/{idCloud}", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is read first so that FromDbToDtoUpdate can build the PUT
            // body from it together with the local row.
            var comuneCloud = SendRequest<ComuneDto>(request, dueKeyWrapper);

            var daSalvare = _comunePortingService.FromDbToDtoUpdate(dueKeyWrapper, comuneCloud);

            request = new RestRequest("/api/Comuni", Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The cloud id is sent as the "Id" query parameter, not in the URL path.
            request.AddParameter("Id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(daSalvare);

            SendRequest<ComuneDto>(request, dueKeyWrapper);


            return true;
        }

        /// <summary>
        /// IntKeys[0] is used directly as the path id of the lookup GET. The delete itself is keyed
        /// by chiaveRaccordo built from the returned record's Codice.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest($"/api/Comuni/{idCloud}", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var comuneCloud = SendRequest<ComuneDto>(request, dueKeyWrapper);

            request = new RestRequest("/api/Comuni", Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // If the GET returns nothing, Codice is null and string.Format inserts an empty string
            // for it.
            request.AddParameter("chiaveRaccordo", string.Format(_comunePortingService.ChiaveRaccordo, comuneCloud?.Codice), ParameterType.QueryString);


            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// In change-tracking mode, returns the list of changed rows after processing them. In
        /// every other mode, returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var listaAggiornare = ChangeTrackingPortingService.GetChangededTable<TabComuniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The count is stored before processing, so it reflects every detected change,
                    // including rows whose action later fails.
                    this.ChangeTrackingTotaleModificheEntita = listaAggiornare.Count;

                    foreach (var item in listaAggiornare)
                    {
                        // Each change is keyed by its local id alone, with no string key.
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.id } });
                    }
                    return listaAggiornare;
                case CloudPortingType.AllTables:
                default:
                    var pService = new TabComuniPortingService(this._optionManagerIdentifier);

                    // Finds the query configured for this table. It is null when there is no
                    // config or no entry matches tabellaDue.
                    var queryConfig = this._optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    var listaTutteChiavi = pService.GetAllId(queryConfig);

                    foreach (var item in listaTutteChiavi)
                    {
                        // Every key is sent with operation "G".
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "G" }, item);
                    }
                    break;
            }
            return null;
        }



    }
}
