/*
 * Uploads retail category rows from the local DUE database to the cloud REST API under
 * /api/Categorie/Retail. ExecutePorting chooses the rows, either from change tracking or from the
 * configured AllTables query, and passes each one to ExecuteAction with its integer key in
 * IntKeys[0]. Post creates the cloud record and stores its returned id. Put finds the cloud id
 * locally or online, falls back to Post, then reads the current cloud record before sending the
 * update. Delete uses the ChiaveRaccordo link key built from the same integer key.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabCategoriePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor and reused by every request method for DTO mapping and
        /// cloud-id bookkeeping.
        /// </summary>
        private readonly TabCategoriePortingService _tabCategoriePortingService;

        public TabCategoriePortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) :
        base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabCategoriePortingService = new TabCategoriePortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            // Reading a single category is not supported.
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var body = _tabCategoriePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // The timeout is 120 times ParamTimeoutWrapper milliseconds, e.g. 120000 ms when it is
            // 1000.
            var request = new RestRequest("/api/Categorie/Retail", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddBody(body);

            var categoriaDto = SendRequest<CategoriaDto>(request, dueKeyWrapper);
            if (categoriaDto != null)
            {
                // Only a response with an id updates the wrapper and the local row; the method
                // still returns true otherwise.
                if ((categoriaDto as BaseEntityDto).Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = (categoriaDto as BaseEntityDto).Id.Value;
                    _tabCategoriePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabCategoriePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            //aggiunta controllo se idCloud non valorizzato faccio una get se si recupero l'id altrimenti faccio una post
            if (!idCloud.HasValue)
            {
                // The online lookup queries Categorie/Retail by ChiaveRaccordo formatted with
                // IntKeys[0], e.g. key 7 gives the link key for 7.
                idCloud = this.RecuperaIdCloudOnline<CategoriaDto>(dueKeyWrapper, "Categorie/Retail", string.Format(_tabCategoriePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    // When neither the local row nor the cloud holds an id, the category is
                    // created and Post's result is returned.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _tabCategoriePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // The existing cloud record is fetched so FromDbToDtoUpdate can build the update body
            // from it together with the local data.
            var request = new RestRequest($"/api/Categorie/Retail/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            var vecchiCaricamenti = SendRequest<CategoriaDto>(request, dueKeyWrapper);
            var body = _tabCategoriePortingService?.FromDbToDtoUpdate(dueKeyWrapper, vecchiCaricamenti);

            // Unlike activity categories, the cloud id goes in the path of the PUT.
            request = new RestRequest($"/api/Categorie/Retail/{idCloud}", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddBody(body);
            SendRequest<CategoriaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion relies only on the local key formatted into the link key, not on the cloud
            // id.
            var idDb = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/Categorie/Retail", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_tabCategoriePortingService.ChiaveRaccordo, idDb), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // The total is recorded before any upload, and each change's idCategoria
                    // becomes the single int key.
                    var upload = ChangeTrackingPortingService.GetChangededTable<TabCategorieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = upload.Count;

                    foreach (var tabCategorieChangeTracking in upload)
                        ExecuteAction(tabellaDue, tabCategorieChangeTracking, new DueKeyWrapper { IntKeys = new int[] { tabCategorieChangeTracking.idCategoria } });
                    // The change list is returned; the AllTables branch ends with null.
                    return upload;
                case CloudPortingType.AllTables:
                    // The id query is the one configured for the AllTables_PortingTables entry
                    // whose TabellaDUE matches this table.
                    var tutti = new TabCategoriePortingService(_optionManagerIdentifier).GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);
                    foreach (var id in tutti)
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    break;
            }
            return null;
        }
    }
}
