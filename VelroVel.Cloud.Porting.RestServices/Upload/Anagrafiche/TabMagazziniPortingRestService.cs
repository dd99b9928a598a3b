/*
 * Uploads warehouse records from the local DUE database to the cloud REST API at /api/Magazzini.
 * ExecutePorting selects rows either by change tracking or by the configured all-tables query, and
 * passes each one to the base ExecuteAction. ExecutePost and ExecutePut both end by calling
 * InserisciCategoriaAziendaInAzienda with the warehouse's IsNegozio flag. For shops, that method
 * reads the configured entry company from /api/Aziende and writes the category resolved for the
 * current warehouse into it. TabMagazziniPortingService supplies the DTOs, the link key and the
 * local cloud id storage.
 */
using VelroVel.Cloud.Core.Dto.Abilitazione.Azienda;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino;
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
    public class TabMagazziniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by every request method. The AllTables branch
        /// builds its own separate instance.
        /// </summary>
        private readonly TabMagazziniPortingService _tabMagazziniPortingService;

        public TabMagazziniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabMagazziniPortingService = new TabMagazziniPortingService(optionManagerIdentifier);
        }


        /// <summary>
        /// Creates the cloud warehouse. If the response has an id, that id is stored in the wrapper
        /// and in the local table. The company category step then runs, and the method returns
        /// true.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var data = _tabMagazziniPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest restRequest = new RestRequest("/api/Magazzini", Method.POST) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Timeout is in milliseconds, so each call waits up to 120 seconds.
            restRequest.AddJsonBody(data);

            var result = base.SendRequest<MagazzinoDto>(restRequest, dueKeyWrapper);

            if (result != null)
            {
                if (result.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabMagazziniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Runs after the POST whatever its result. Only rows flagged as shops go on to touch
            // the company record.
            InserisciCategoriaAziendaInAzienda(data.IsNegozio);

            return true;
        }

        /// <summary>
        /// Looks for the cloud id locally, then online by link key, and falls back to ExecutePost
        /// when neither finds it. Otherwise it GETs the cloud warehouse, merges the local values
        /// into it, PUTs the result and runs the company category step.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {

            long? idCloud = _tabMagazziniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // provo a recuperare da online
                idCloud = RecuperaIdCloudOnline<MagazzinoDto>(dueKeyWrapper, "Magazzini", String.Format(_tabMagazziniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                // se comunque null faccio un post
                if (!idCloud.HasValue)
                {
                    // Returning here hands the whole job to ExecutePost, which runs the company
                    // category step itself, so that step is not run twice.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // aggiorno il valore in locale
                    _tabMagazziniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            RestRequest getRequest = new RestRequest(String.Format("/api/Magazzini/{0}", idCloud), Method.GET) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is the base that FromDbToDtoUpdate builds the update DTO
            // from.
            var magazzinoCloud = base.SendRequest<MagazzinoDto>(getRequest, dueKeyWrapper);

            var dataToSave = _tabMagazziniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, magazzinoCloud);

            RestRequest restRequest = new RestRequest("/api/Magazzini/{id}", Method.PUT) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("id", idCloud, ParameterType.UrlSegment);
            restRequest.AddJsonBody(dataToSave);

            base.SendRequest<MagazzinoDto>(restRequest, dueKeyWrapper);

            // Uses IsNegozio from the merged DTO, so the company step follows the value just
            // saved.
            InserisciCategoriaAziendaInAzienda(dataToSave.IsNegozio);

            return true;
        }

        /// <summary>
        /// Deletes by link key: the first int key is formatted into ChiaveRaccordo and sent as the
        /// chiaveRaccordo query parameter.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int id = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/Magazzini", Method.DELETE) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", String.Format(_tabMagazziniPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            base.SendRequest(restRequest, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    var listaRiallineare = ChangeTrackingPortingService.GetChangededTable<TabMagazziniChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = listaRiallineare.Count;

                    foreach (var toSendFromDue in listaRiallineare)
                    {
                        // The key is IdMagazzino. The wrapper also carries the porting type, which
                        // the characteristics service does not set.
                        ExecuteAction(tabellaDue, toSendFromDue, new DueKeyWrapper() { IntKeys = new int[] { toSendFromDue.IdMagazzino }, CloudPortingType = cloudPortingType });
                    }

                    // This branch returns null, as AllTables does.
                    break;

                case CloudPortingType.AllTables:
                    TabMagazziniPortingService tabMagazziniPortingService = new TabMagazziniPortingService(_optionManagerIdentifier);
                    foreach (var x in tabMagazziniPortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query))
                    {
                        // Every row goes through the update path with operation "U". That path
                        // posts the row when no cloud id exists.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, x);
                    }
                    break;

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns false without a PUT in three cases: the warehouse is not a shop, the company GET
        /// returns null, or neither the warehouse nor the company has a category id. Otherwise it
        /// returns true, whatever the PUT response.
        /// </summary>
        public bool InserisciCategoriaAziendaInAzienda(bool isNegozio)
        {

            if (!isNegozio)
                return false;

            // The company id comes from configuration, not from the warehouse row, so every shop
            // updates the same company record.
            var idCloudAzienda = _optionManagerIdentifier?.Config?.VelroVelCloud?.Configuration?.AziendaIngressoId;

            RestRequest getRequest = new RestRequest(String.Format("/api/Aziende/{0}", idCloudAzienda), Method.GET) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Passes a null key wrapper, because this request is not tied to a local row.
            var azienda = base.SendRequest<AziendaDto>(getRequest, null);

            if (azienda == null)
                return false;

            var categoriaAziendaId = _tabMagazziniPortingService.GetIdCloudCategoriaAziendaMagazzinoCorrente();

            // The check passes when at least one side has a category id.
            if (!categoriaAziendaId.HasValue && azienda?.CategoriaAziendaId == null)
                return false;

            // The save DTO is built from the fetched company with AutoMapper, so the PUT starts
            // from the values read from the server.
            var aziendaSave = AutoMapper.Mapper.Map<AziendaDtoSave>(azienda);

            // The warehouse's category id replaces the company's own value.
            aziendaSave.CategoriaAziendaId = categoriaAziendaId;

            RestRequest restRequest = new RestRequest("/api/Aziende/{id}", Method.PUT) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("id", idCloudAzienda, ParameterType.UrlSegment);
            restRequest.AddJsonBody(aziendaSave);
            // The response is not used.
            var resAzienda = base.SendRequest<AziendaDto>(restRequest, null);

            return true;
        }
    }
}
