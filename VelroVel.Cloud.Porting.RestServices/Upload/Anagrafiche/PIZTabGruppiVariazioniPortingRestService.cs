/*
 * Pushes local group-variation records to the cloud REST API under /api/CategorieGruppi/Variazioni
 * and keeps the cloud id stored against each local row. ExecutePorting picks the rows, from either
 * change tracking or a configured full-table query, and hands each one to ExecuteAction with a
 * DueKeyWrapper. ExecutePost creates a record. ExecutePut looks for the cloud id locally, then
 * online by link key, and then fetches and updates the record. ExecuteDelete removes a record by
 * its link key. After a create or update that returns an id, the linked graphic object is created
 * or updated against that id.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;
using CategoriaGruppo = VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo;


namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabGruppiVariazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Maps local rows to save DTOs and reads or writes each row's stored cloud id; all the
        /// Execute methods share this one instance.
        /// </summary>
        private readonly PIZTabGruppiVariazioniPortingService _pizTabGruppiVariazioniPortingService;

        public PIZTabGruppiVariazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabGruppiVariazioniPortingService = new PIZTabGruppiVariazioniPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert DTO from the local row that the wrapper keys identify.
            var objectSave = _pizTabGruppiVariazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
            // The timeout is in milliseconds, so 120000 allows two minutes per call.
            var request = new RestRequest("/api/CategorieGruppi/Variazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(objectSave?.CategoriaGruppoDtoSave);
            var responseDto = SendRequest<CategoriaGruppo.CategoriaGruppoDto>(request, dueKeyWrapper);
            // The method returns true whether or not the server sent back an id; the local link is
            // written only when it did.
            if (responseDto != null)
            {
                if (responseDto.Id != null)
                {
                    dueKeyWrapper.IdCloud = (long)responseDto.Id;
                    _pizTabGruppiVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    // This runs after the id is stored because the graphic object is keyed by the
                    // new cloud id.
                    PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The locally stored link is tried first, which avoids an online lookup.
            long? idCloud = _pizTabGruppiVariazioniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // ChiaveRaccordo is a format string filled with the first integer key to build the
                // link key searched on the server.
                idCloud = RecuperaIdCloudOnline<CategoriaGruppo.CategoriaGruppoDto>(dueKeyWrapper,
                    "CategorieGruppi/Variazioni", string.Format(_pizTabGruppiVariazioniPortingService.ChiaveRaccordo,
                        dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    // If no cloud record exists at all, the update becomes a create.
                    return ExecutePost(dueKeyWrapper);
                }
                // This refreshes the local link after the online lookup; the stored value is taken
                // from the wrapper, not from idCloud.
                _pizTabGruppiVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud record is fetched so the update can be mapped onto it.
            var request = new RestRequest($"/api/CategorieGruppi/Variazioni/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            var responseDto = SendRequest<CategoriaGruppo.CategoriaGruppoDto>(request, dueKeyWrapper);
            if (responseDto == null)
            {
                // If the cloud record is gone, the local link is cleared and nothing is sent now;
                // the call still reports success.
                _pizTabGruppiVariazioniPortingService.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return true;
            }

            // The fetched DTO is passed in so the update DTO starts from the server's current
            // state.
            var objectSave = _pizTabGruppiVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                new CategoriaGruppoPorting{CategoriaGruppoDto = responseDto});
            request = new RestRequest($"/api/CategorieGruppi/Variazioni/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(objectSave?.CategoriaGruppoDtoSave);
            var responseUpdateDto = SendRequest<CategoriaGruppo.CategoriaGruppoDto>(request, dueKeyWrapper);
            if (responseUpdateDto != null)
            {
                if (responseUpdateDto.Id != null)
                {
                    // The id returned by the PUT overwrites the wrapper's cloud id before it is
                    // saved and used for the graphic object.
                    dueKeyWrapper.IdCloud = (long)responseUpdateDto.Id;
                    _pizTabGruppiVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                }
            }
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first integer key is the local group id, and it is used only to build the link
            // key.
            var daoTabGruppi = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/CategorieGruppi/Variazioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            // The delete targets the record by link key as a query parameter, so it needs no
            // stored cloud id.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabGruppiVariazioniPortingService.ChiaveRaccordo, daoTabGruppi), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Creates or updates the graphic object attached to a group-variation cloud record. It
        /// first searches for an existing one by record id and entity id.
        /// </summary>
        private void PortingOggettoGrafico(DueKeyWrapper dueKeyWrapper, long? idCloudCategoriaGruppo)
        {
            // The entity with code CategoriaGruppoVariazione supplies the EntitaId that ties
            // graphic objects to this record type.
            var idCloudEntita = _optionManagerIdentifier?.EntitaDto
                ?.FirstOrDefault(x => x.Codice == "CategoriaGruppoVariazione");
            var request = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            // For example, record 42 and entity 7 give the filter RecordId EqualTo ('42') And
            // EntitaId EqualTo ('7').
            request.AddOrUpdateParameter("$filter", $"RecordId EqualTo ('{idCloudCategoriaGruppo}') And " + $"EntitaId EqualTo ('{idCloudEntita!.Id}')", ParameterType.QueryString);
            // Only the first page of at most 10 results is read, and only its first item is used.
            request.AddOrUpdateParameter("$pagesize", "10", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            var response = SendRequestForQueryResult<OggettoGraficoDto>(request);
            var findResponse = response?.Items?.FirstOrDefault();
            if (findResponse != null)
            {
                // The existing graphic object is passed in so the update DTO is mapped onto it.
                var objectDto = _pizTabGruppiVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new CategoriaGruppoPorting{OggettoGraficoDto = findResponse});
                // RecordId and EntitaId are always set to the current values, whatever the mapping
                // produced.
                objectDto.OggettoGraficoDtoSave.RecordId = idCloudCategoriaGruppo.Value;
                objectDto.OggettoGraficoDtoSave.EntitaId = idCloudEntita.Id!.Value;

                request = new RestRequest($"/api/OggettiGrafici/{findResponse.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(objectDto.OggettoGraficoDtoSave);
                SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
            }
            else
            {
                // No graphic object exists yet, so the DTO is built from local data alone and then
                // POSTed.
                var objectSave =
                    _pizTabGruppiVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
                objectSave.OggettoGraficoDtoSave.RecordId = idCloudCategoriaGruppo.Value;
                objectSave.OggettoGraficoDtoSave.EntitaId = idCloudEntita.Id!.Value;

                request = new RestRequest($"/api/OggettiGrafici", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(objectSave.OggettoGraficoDtoSave);
                SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
            }
        }

        /// <summary>
        /// Runs the upload for one table in one of two modes. ChangeTracking returns the list of
        /// changed rows, and AllTables returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                {
                    // Only rows changed since the last run are read for this table.
                    var pizTabGruppiVariazioniChangeTracking = ChangeTrackingPortingService
                        .GetChangededTable<PIZTabGruppiVariazioniChangeTracking>(tabellaDue,
                            CloudPortingType.ChangeTracking);
                    // Records how many changes will be processed.
                    ChangeTrackingTotaleModificheEntita = pizTabGruppiVariazioniChangeTracking.Count;
                    foreach (var daoPizTabGruppiVariazioniChangeTracking in pizTabGruppiVariazioniChangeTracking)
                    {
                        // The id of each changed row becomes the wrapper's single integer key.
                        ExecuteAction(tabellaDue,
                            daoPizTabGruppiVariazioniChangeTracking,
                            new DueKeyWrapper
                            {
                                IntKeys = new[]
                                    { daoPizTabGruppiVariazioniChangeTracking.id }
                            });
                    }

                    return pizTabGruppiVariazioniChangeTracking;
                }
                case CloudPortingType.AllTables:
                {
                    // A separate service instance is created here instead of reusing the field.
                    var pizTabGruppiVariazioniPortingService =
                        new PIZTabGruppiVariazioniPortingService(_optionManagerIdentifier);
                    // The row-selection query comes from the AllTables configuration entry whose
                    // TabellaDUE matches this table.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        ?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)!.Query;
                    
                    foreach (var dueKeyWrapper in pizTabGruppiVariazioniPortingService.GetAllId(query))
                    {
                        // Each row is tagged as an update operation. A row with no cloud record
                        // still gets created, because ExecutePut falls back to ExecutePost.
                        ExecuteAction(tabellaDue,
                            new BaseChangeTracking
                            {
                                SYS_CHANGE_OPERATION = "U"
                            },
                            dueKeyWrapper);
                    }
                    break;
                }
            }
            return null;
        }
    }
}
