/*
 * Uploads local rows of additional-data values to the cloud "/api/DatiUlterioriValori" resource.
 * It follows the same ExecutePorting to ExecuteAction flow as the other porting services, driven
 * by change tracking or by a full key list. Converted records whose DatoUlterioreId, EntitaId and
 * RecordId are all 0 are logged as discarded, and POST or PUT then returns false. When no cloud id
 * is stored locally, ExecutePut first tries to recover one online before it falls back to
 * ExecutePost.
 */
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValore;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;
using VelroVel.Cloud.Porting.Init;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabDatiUlterioriDatiPortingRestService : PortingUploadRestService
    {
        private readonly TabDatiUlterioriDatiPortingService _tabDatiUlterioriDatiPortingService;

        public TabDatiUlterioriDatiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabDatiUlterioriDatiPortingService = new TabDatiUlterioriDatiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var listaAggiornare = ChangeTrackingPortingService.GetChangededTable<TabDatiUlterioriDatiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The total is set before the loop from the full change list.
                    this.ChangeTrackingTotaleModificheEntita = listaAggiornare.Count;

                    foreach (var item in listaAggiornare)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.id } });


                    }

                    return listaAggiornare;
                case CloudPortingType.AllTables:
                default:
                    var pService = new TabDatiUlterioriDatiPortingService(this._optionManagerIdentifier);

                    var queryConfig = this._optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    var listaTutteChiavi = pService.GetAllId(queryConfig);

                    foreach (var item in listaTutteChiavi)
                    {
                        // In full mode, every key is sent with operation "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }

            return null;

        }

        /// <summary>
        /// Returns false only for discarded records. Otherwise it returns true even if the POST
        /// gives back nothing.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var convertito = _tabDatiUlterioriDatiPortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            // The record is discarded only when all three ids are 0. For example,
            // DatoUlterioreId=5 with EntitaId=0 and RecordId=0 is still posted.
            if (convertito.DatoUlterioreId == 0 &&
               convertito.EntitaId == 0 &&
               convertito.RecordId == 0)
            {
                WriteDoubleLogInfo("Record scartato. Non importabile.");
                return false;
            }


            var request = new RestRequest("/api/DatiUlterioriValori", Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(convertito);

            var entity = SendRequest<DatoUlterioreValoreDto>(request, dueKeyWrapper);

            if (entity != null)
            {
                if (entity.Id != null)
                {
                    // The returned cloud id is saved locally so that later updates go through PUT.
                    dueKeyWrapper.IdCloud = entity.Id.Value;
                    _tabDatiUlterioriDatiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabDatiUlterioriDatiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // There is no local link, so the cloud is searched by the chiave raccordo formatted
            // with the local id in IntKeys[0].
            if (idCloud == null)
            {
                idCloud = this.RecuperaIdCloudOnline<DatoUlterioreValoreDto>(dueKeyWrapper, "DatiUlterioriValori", string.Format(_tabDatiUlterioriDatiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]), null);

                if (idCloud == null)
                {
                    // The record was found neither locally nor online, so it is created.
                    return ExecutePost(dueKeyWrapper);
                }

                // This runs only after an online recovery. The wrapper is passed as is, because
                // IdCloud is not assigned in this method.
                _tabDatiUlterioriDatiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }


            var request = new RestRequest($"/api/DatiUlterioriValori/{idCloud}", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var datoUlterioreCloud = SendRequest<DatoUlterioreValoreDto>(request, dueKeyWrapper);

            // The PUT body is built from the fetched cloud record together with the local row.
            var daSalvare = _tabDatiUlterioriDatiPortingService.FromDbToDtoUpdate(dueKeyWrapper, datoUlterioreCloud);
            // This check runs after the GET, so a record that is later discarded has still been
            // fetched.
            if (daSalvare.DatoUlterioreId == 0 &&
                daSalvare.EntitaId == 0 &&
                daSalvare.RecordId == 0)
            {
                WriteDoubleLogInfo("Record scartato. Non importabile.");
                return false;
            }

            request = new RestRequest("/api/DatiUlterioriValori", Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The cloud id goes in a lowercase "id" query parameter.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(daSalvare);

            SendRequest<DatoUlterioreValoreDto>(request, dueKeyWrapper);


            return true;
        }

        /// <summary>
        /// The delete needs no cloud lookup. The local key IntKeys[0] is formatted straight into
        /// chiaveRaccordo.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {


            var chiaveTable = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/DatiUlterioriValori", Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("chiaveRaccordo", string.Format(_tabDatiUlterioriDatiPortingService.ChiaveRaccordo, chiaveTable), ParameterType.QueryString);

            // No response body is read, so nothing is updated locally after the delete.
            SendRequest(request, dueKeyWrapper);
        }

    }
}
