/*
 * Sends fidelity top-up records from the DUE database to the cloud REST API at
 * /api/FidelitiesRicariche. ExecutePorting picks the records to process, either from change
 * tracking or from a configured query that lists ids, and passes each one to the inherited
 * ExecuteAction. ExecutePost and ExecutePut build the save DTOs from DUE data and drop records
 * whose card model is missing. They then port the dependent amount type, campaign and initiative
 * through the card rest service and copy the resulting cloud ids into the top-up DTO before
 * sending it. A cloud id returned by a POST is written back to DUE, and ExecutePut later reads it
 * to choose between an update and a create.
 */
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Core.Dto.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRicarica;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using Newtonsoft.Json;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Services.Upload;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabFidelityRicaricaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads and writes the DUE side: it builds the DTOs, looks up and stores cloud ids, and
        /// supplies the link-key format used for deletes.
        /// </summary>
        private readonly TabFidelityRicaricaPortingService _tabFidelityRicaricaPortingService;
        /// <summary>
        /// Reused so that the amount type, campaign and initiative a top-up depends on exist in the
        /// cloud before the top-up is sent.
        /// </summary>
        private readonly TabFidelityTesserePortingRestService _tabFidelityTesserePortingRestService;

        public TabFidelityRicaricaPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabFidelityRicaricaPortingService = new TabFidelityRicaricaPortingService(optionManagerIdentifier);
            _tabFidelityTesserePortingRestService = new TabFidelityTesserePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        public override dynamic ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // When the online calculation option is 1, no porting type processes anything and the
            // method returns null.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1)
            {
                WriteDoubleLogInfo("Fidelity_MotoreCalcoloOnline => true ::: Non processo record tabFidelity_Ricarica.");
                return null;
            }

            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // carico tutto il changeTracking
                    var tabFidelityRicaricaChangeTrackingList = ChangeTrackingPortingService.GetChangededTable<TabFidelityRicaricaChangeTracking>(tabellaDue, cloudPortingType);
                    // Stores the number of changed rows before processing starts.
                    ChangeTrackingTotaleModificheEntita = tabFidelityRicaricaChangeTrackingList.Count;

                    foreach (var tabFidelityRicaricaChangeTracking in tabFidelityRicaricaChangeTrackingList)
                    {
                        // The change row's ID becomes the only integer key, and the row itself
                        // carries the operation to perform.
                        ExecuteAction(tabellaDue, tabFidelityRicaricaChangeTracking, new DueKeyWrapper { IntKeys = new[] { tabFidelityRicaricaChangeTracking.ID } });
                    }

                    // Only the change-tracking path returns the processed list; the all-tables
                    // path and the skipped case return null.
                    return tabFidelityRicaricaChangeTrackingList;

                case CloudPortingType.AllTables:
                    var tabFidelityRicaricaPortingService = new TabFidelityRicaricaPortingService(_optionManagerIdentifier);
                    // The id query comes from the all-tables configuration entry whose TabellaDUE
                    // matches the requested table.
                    var queryRicariche = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    // carico tutti gli id
                    foreach (var id in tabFidelityRicaricaPortingService.GetAllId(queryRicariche))
                    {
                        // Every id is passed as an update ("U"). ExecutePut falls back to
                        // ExecutePost when DUE holds no cloud id, so records not yet in the cloud
                        // are still created.
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, id);
                    }
                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the full save bundle from DUE: the top-up DTO plus the amount type, campaign
            // and initiative DTOs it depends on.
            var fidelityPortingSave = _tabFidelityRicaricaPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
            // A record whose card model is missing on DUE is rejected here, before any request is
            // sent.
            if (!fidelityPortingSave.IsEsisteModelloTessera)
            {
                WriteDoubleLogInfo("MODELLO TESSERA NON PRESENTE SUL DUE. SCARTO IL RECORD.");
                return false;
            }

            // The timeout is in milliseconds, so 120000 is two minutes.
            var restRequest = new RestRequest("/api/FidelitiesRicariche", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Order matters: the amount type and campaign ids feed the initiative DTO, and the
            // initiative id then feeds the top-up DTO.
            var fidelityTipoMontanteId = _tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave.FidelityTipoMontanteDtoSave);
            var campagnaId = _tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = campagnaId;
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = fidelityTipoMontanteId.Value;
            var iniziativaId = _tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);
            fidelityPortingSave.FidelityRicaricaDtoSave.FidelityIniziativaId = iniziativaId.Value;

            // chiamata post
            restRequest.AddJsonBody(fidelityPortingSave?.FidelityRicaricaDtoSave);
            FidelityRicaricaDto fidelityRicaricaDto = SendRequest<FidelityRicaricaDto>(restRequest, dueKeyWrapper);

            if (fidelityRicaricaDto != null)
            {
                if (fidelityRicaricaDto.Id.HasValue)
                {
                    // The cloud id is stored on the wrapper and persisted to DUE, which is how
                    // ExecutePut later finds it. If the response is null or has no id, nothing is
                    // written, yet the method still returns true.
                    dueKeyWrapper.IdCloud = fidelityRicaricaDto.Id.Value;
                    _tabFidelityRicaricaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Looks up the cloud id previously stored against this DUE key.
            var idCloud = _tabFidelityRicaricaPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // With no stored cloud id the record is treated as new and posted.
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var restRequestGet = new RestRequest($"/api/FidelitiesRicariche/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Fetches the current cloud record so the update DTO is built on top of its existing
            // values.
            var fidelityRicaricaDto = SendRequest<FidelityRicaricaDto>(restRequestGet, dueKeyWrapper);
            // The fetched cloud DTO is wrapped in a FidelityPorting and merged with DUE data to
            // produce the save bundle.
            var fidelityPortingSave= _tabFidelityRicaricaPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new FidelityPorting() { FidelityRicaricaDto = fidelityRicaricaDto} );

            // The same card-model check as in POST applies, but here it runs after the GET has
            // already been made.
            if (!fidelityPortingSave.IsEsisteModelloTessera)
            {
                WriteDoubleLogInfo("MODELLO TESSERA NON PRESENTE SUL DUE. SCARTO IL RECORD.");
                return false;
            }

            // reimposto l'url per la put
            var restRequest = new RestRequest("/api/FidelitiesRicariche", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The target is addressed through an id query parameter, while the body goes to the
            // base URL.
            restRequest.AddParameter("id", idCloud.Value, ParameterType.QueryString);

            // Dependencies are ported in the same order as in POST, because each step's cloud id
            // feeds the next DTO.
            var fidelityTipoMontanteId = _tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave.FidelityTipoMontanteDtoSave);
            var campagnaId = _tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = campagnaId;
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = fidelityTipoMontanteId.Value;
            var iniziativaId = _tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);
            // Unlike POST, a missing initiative id becomes 0 here instead of throwing.
            fidelityPortingSave.FidelityRicaricaDtoSave.FidelityIniziativaId = iniziativaId.GetValueOrDefault();

            // chiamata put
            restRequest.AddJsonBody(fidelityPortingSave?.FidelityRicaricaDtoSave);
            // The response is discarded, so the method reports success whatever the server
            // returns.
            _ = SendRequest<FidelityRicaricaDto>(restRequest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first integer key is the DUE id of the deleted record; the cloud id is not
            // looked up.
            int id = dueKeyWrapper.IntKeys[0];

            // devo costruire una restRequest apposita
            var restRequest = new RestRequest("/api/FidelitiesRicariche", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // ChiaveRaccordo is a format string with the DUE id inserted, so the cloud record is
            // matched by this link key rather than by its cloud id.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabFidelityRicaricaPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            // The non-generic overload is used, so no response body is read.
            SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
