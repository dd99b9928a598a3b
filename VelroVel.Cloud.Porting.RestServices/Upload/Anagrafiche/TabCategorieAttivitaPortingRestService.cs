/*
 * Uploads activity-category rows from the local DUE database to the cloud REST API under
 * /api/CategorieAttivita. ExecutePorting selects the rows to send, either the changes reported by
 * change tracking or every id returned by the configured AllTables query, and passes each one to
 * ExecuteAction together with a change record carrying its operation. The Post, Put and Delete
 * overrides address a row by its integer key in IntKeys[0], which is also formatted into the
 * ChiaveRaccordo link key. Put needs a cloud id: it reads the stored one, else looks it up online,
 * else creates the record through Post.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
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
    public class TabCategorieAttivitaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by Post, Put and Delete to build DTOs and to
        /// read or write the cloud id of a row.
        /// </summary>
        private readonly TabCategorieAttivitaPortingService _tabCategorieAttivitaPortingService;

        public TabCategorieAttivitaPortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) :
        base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabCategorieAttivitaPortingService = new TabCategorieAttivitaPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // The change count is stored before the loop, and each change is wrapped with
                    // its IdCategoriaAttivita as the only int key.
                    var upload = ChangeTrackingPortingService.GetChangededTable<TabCategorieAttivitaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = upload.Count;

                    foreach (var categorieAttivita in upload)
                        ExecuteAction(tabellaDue, categorieAttivita, new DueKeyWrapper { IntKeys = new int[] { categorieAttivita.IdCategoriaAttivita } });
                    // Only the change-tracking path returns its list; the AllTables path breaks
                    // out and returns null.
                    return upload;
                case CloudPortingType.AllTables:
                    // The query comes from the AllTables_PortingTables entry whose TabellaDUE
                    // matches, and a new service instance runs it rather than the field.
                    var tutti = new TabCategorieAttivitaPortingService(_optionManagerIdentifier).GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);
                    foreach (var id in tutti)
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    break;
            }
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            // Reading a single record is not supported for this table.
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var body = _tabCategorieAttivitaPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // RestSharp timeouts are in milliseconds, so with ParamTimeoutWrapper of 1000 the
            // limit is 120000 ms.
            var request = new RestRequest("/api/CategorieAttivita", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddBody(body);

            var categorieAttivita = SendRequest<Core.Dto.Anagrafiche.CategoriaAttivita.CategoriaAttivitaDto>(request, dueKeyWrapper);
            if (categorieAttivita != null)
            {
                // The returned id is copied into the wrapper before AggiornaIdCloudDue receives
                // it, so the local row can be linked to the new cloud record.
                if ((categorieAttivita as BaseEntityDto).Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = (categorieAttivita as BaseEntityDto).Id.Value;
                    _tabCategorieAttivitaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // The result is true whether or not the response carried an id.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabCategorieAttivitaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            //aggiunta controllo se idCloud non valorizzato faccio una get se si recupero l'id altrimenti faccio una post
            if (!idCloud.HasValue)
            {
                // The lookup searches the CategorieAttivita resource by link key; for key 42 the
                // value is ChiaveRaccordo formatted with 42.
                idCloud = this.RecuperaIdCloudOnline<Core.Dto.Anagrafiche.CategoriaAttivita.CategoriaAttivitaDto>(dueKeyWrapper, "CategorieAttivita", string.Format(_tabCategorieAttivitaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                {
                    // No cloud record exists, so the row is created and Post's result is returned
                    // instead.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _tabCategorieAttivitaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }




            // The current cloud record is read first so FromDbToDtoUpdate can build the update
            // body from it and the local row.
            var request = new RestRequest($"/api/CategorieAttivita/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            var vecchiCaricamenti = SendRequest<Core.Dto.Anagrafiche.CategoriaAttivita.CategoriaAttivitaDto>(request, dueKeyWrapper);
            var body = _tabCategorieAttivitaPortingService.FromDbToDtoUpdate(dueKeyWrapper, vecchiCaricamenti);
            // Here the cloud id travels as an "id" query parameter, not in the path.
            request = new RestRequest($"/api/CategorieAttivita", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(body);
            SendRequest<Core.Dto.Anagrafiche.CategoriaAttivita.CategoriaAttivitaDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete addresses the record by link key, so it works without a stored cloud id.
            var idDb = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest($"/api/CategorieAttivita", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120 * ParamTimeoutWrapper, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_tabCategorieAttivitaPortingService.ChiaveRaccordo, idDb), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
