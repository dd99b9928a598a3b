/*
 * Keeps retail sub-category records in the cloud REST API under /api/Categorie/Retail in step with
 * the local database. Each record is identified locally by two int keys: the category id followed
 * by the sub-category id. ExecutePorting passes change-tracked rows, or every key returned by a
 * configured query, to the base class's ExecuteAction. ExecutePut uses the stored cloud id when
 * there is one and otherwise falls back to ExecutePost, which stores the new cloud id. Every
 * request is JSON with the Newtonsoft serializer and a 120-second timeout.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RestSharp.Serializers;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Init;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;


namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabSottoCategoriePortingRestService : PortingUploadRestService
    {

        /// <summary>
        /// Local-side helper that builds the DTOs and reads and stores the cloud id for a pair of
        /// local keys.
        /// </summary>
        private readonly TabSottoCategoriePortingService _tabSottoCategoriePortingService;


        public TabSottoCategoriePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabSottoCategoriePortingService = new TabSottoCategoriePortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The insert DTO is built from the local row before the request is sent.
            CategoriaDtoSave categoriaDtoSave = _tabSottoCategoriePortingService.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest request = new RestRequest("/api/Categorie/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddBody(categoriaDtoSave);

            var categoriaDto = SendRequest<CategoriaDto>(request, dueKeyWrapper);

            // If the response is null or has no Id, no mapping is stored, yet the method still
            // returns true.
            if (categoriaDto != null)
            {
                if (categoriaDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = categoriaDto.Id.Value;
                    _tabSottoCategoriePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _tabSottoCategoriePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // With no cloud id stored yet for this key pair, the record is created instead of
                // updated.
                return ExecutePost(dueKeyWrapper);
            }

            RestRequest request = new RestRequest($"/api/Categorie/Retail/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is read so that the update DTO can be built from it
            // together with the local row.
            var categoriaCloud = SendRequest<CategoriaDto>(request, dueKeyWrapper);

            CategoriaDtoSave? categoriaDtoSave = _tabSottoCategoriePortingService?.FromDbToDtoUpdate(dueKeyWrapper, categoriaCloud!);

            // Unlike the GET, the cloud id here is part of the PUT path.
            request = new RestRequest($"/api/Categorie/Retail/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddBody(categoriaDtoSave);

            // The response is not used and the method returns true.
            SendRequest<CategoriaDto>(request, dueKeyWrapper);
            return true;
        }
            
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Both keys are required; index 0 is the category and index 1 the sub-category.
            int idCategoria = dueKeyWrapper.IntKeys[0];
            int idSottoCategoria = dueKeyWrapper.IntKeys[1];

            RestRequest request = new RestRequest("/api/Categorie/Retail", Method.DELETE)
            {
                RequestFormat = DataFormat.Json, 
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The delete needs no cloud lookup: ChiaveRaccordo is filled with both local keys and
            // sent as a query parameter without encoding.
            request.AddParameter("chiaveRaccordo", String.Format(_tabSottoCategoriePortingService.ChiaveRaccordo, idCategoria, idSottoCategoria), ParameterType.QueryStringWithoutEncode);
            SendRequest(request, dueKeyWrapper);
        }


        public override object? ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        { 
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:


                    List<TabSottoCategorieChangeTracking> listaModifiche = ChangeTrackingPortingService.GetChangededTable<TabSottoCategorieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The total is recorded before the rows are processed.
                    ChangeTrackingTotaleModificheEntita = listaModifiche.Count;

                    foreach (TabSottoCategorieChangeTracking record in listaModifiche)
                    {
                        // The key order here, category then sub-category, matches the indexes
                        // ExecuteDelete reads.
                        ExecuteAction(tabellaDue, record, new DueKeyWrapper { IntKeys = new int[] { record.idCategoria, record.idSottoCategoria } });
                    }

                    return listaModifiche;

                case CloudPortingType.AllTables:

                    //recuperare le tabelle oggetto del porting
                    var repartoPortingService = new TabSottoCategoriePortingService(_optionManagerIdentifier);
                     
                    //recuperare la query per ritornare la lista di chiavi da processare
                    string? massivaQuery = _optionManagerIdentifier.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    //effettuare la splotto dello storico per tutte le chiavi della tabella a partire da un valore passato sul config
                    foreach (var item in repartoPortingService.GetAllId(massivaQuery))
                    {
                        // Each key is handled with a synthetic record whose operation code is U.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }

                    break;

                default:
                    break;
            }

            // Only the ChangeTracking case returns the processed list; other types return null.
            return default;
        }
    }
}
