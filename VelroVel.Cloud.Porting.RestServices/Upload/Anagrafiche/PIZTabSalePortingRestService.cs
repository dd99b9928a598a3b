/*
 * Pushes rows of the PIZ_tabSale table, keyed by idSala, to the cloud REST API under
 * /api/Posizioni/Sale, then keeps one image per record in step under /api/Immagini. ExecutePorting
 * gathers rows either from change tracking or from the configured all-tables query and passes each
 * one to the inherited ExecuteAction. ExecutePut resolves the cloud id first from the stored
 * mapping, then by an online lookup, and falls back to ExecutePost when neither finds a record.
 * After a successful save, both ExecutePost and ExecutePut call PortingImmagine. Every request
 * uses a 120-second timeout and the Newtonsoft JSON serializer.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serializers;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabSalePortingRestService : PortingUploadRestService
    {

        /// <summary>
        /// Reads the local sale rows, builds the cloud DTOs and stores the local-to-cloud id
        /// mapping; it is created per instance with the same option manager identifier as the base
        /// class.
        /// </summary>
        private readonly PIZTabSalePortingService _pizTabSalePortingService;

        public PIZTabSalePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,optionManagerIdentifier)
        {
            _pizTabSalePortingService = new PIZTabSalePortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert payload from the local row identified by the wrapper's keys.
            PosizionePortingSave ? entity = _pizTabSalePortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);

            var request = new RestRequest("/api/Posizioni/Sale", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(entity?.PosizioneDtoSave);
            PosizioneDto? q = base.SendRequest<PosizioneDto>(request, dueKeyWrapper);
            if (q != null)
            {
                // The mapping is stored and the image is synced only when the response carries an
                // Id; otherwise nothing more happens.
                if (q.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = q.Id.Value;
                    _pizTabSalePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    PortingImmagine(dueKeyWrapper, dueKeyWrapper.IdCloud);
                }
            }
            // Returns true whatever the response was.
            return true;
        }
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Tries the locally stored mapping first, so the online lookup runs only for rows that
            // were never mapped.
            long ? idCloud = _pizTabSalePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // The lookup matches on both the code and the link key; for idSala 7 the filter is
                // "Codice EqualTo ('7') And ChiaveRaccordo Contains ('PIZ_tabSale.idSala:7')".
                idCloud = RecuperaIdCloudOnline<PosizioneDto>(dueKeyWrapper, "Posizioni/Sale","",$"Codice EqualTo ('{dueKeyWrapper.IntKeys[0]}') And ChiaveRaccordo Contains ('PIZ_tabSale.idSala:{dueKeyWrapper.IntKeys[0]}')");

                if (!idCloud.HasValue)
                {
                    // No cloud record exists yet, so the row is created instead of updated.
                    return ExecutePost(dueKeyWrapper);
                }
                // Persists the mapping through the porting service before the update continues.
                _pizTabSalePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }


            // Fetches the current cloud record so that the update DTO can be built on top of it.
            var request = new RestRequest($"/api/Posizioni/Sale/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            PosizioneDto? q = base.SendRequest<PosizioneDto>(request, dueKeyWrapper);

            // The fetched record is passed in so the service can merge the local values into it.
            PosizionePortingSave ? entity = _pizTabSalePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new PosizionePorting { PosizioneDto = q });
            request = new RestRequest($"/api/Posizioni/Sale/{idCloud}", method: Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(entity?.PosizioneDtoSave);
            base.SendRequest<PosizioneDto>(request, dueKeyWrapper);

            // Syncs the image after every update, using the id resolved above.
            PortingImmagine(dueKeyWrapper, idCloud);
         
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used.
            var id = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Posizioni/Sale", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Deletion targets the record by its link key, built by formatting the service's
            // ChiaveRaccordo template with idSala, not by its cloud id.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabSalePortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            base.SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    // Returns the changed rows of the sale table; their count is kept in
                    // ChangeTrackingTotaleModificheEntita for progress reporting.
                    var data = ChangeTrackingPortingService.GetChangededTable<PIZTabSaleChangeTracking>(
                    tabellaDue, CloudPortingType.ChangeTracking);

                    ChangeTrackingTotaleModificheEntita = data.Count;
                    foreach (var p in data)
                    {
                        // Each change is wrapped in a key holder containing only its idSala.
                        ExecuteAction(tabellaDue, p, new DueKeyWrapper { IntKeys = new[] { p.idSala }, CloudPortingType = CloudPortingType.ChangeTracking });
                    }
                    // Only this branch returns data; the AllTables branch falls through to return
                    // null.
                    return data;
                case CloudPortingType.AllTables:

                    PIZTabSalePortingService t = new PIZTabSalePortingService(_optionManagerIdentifier);
                    // Picks the query configured for the table whose TabellaDUE matches
                    // tabellaDue.
                    string? query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (DueKeyWrapper p in t.GetAllId(query))
                    {
                        // Every id is handed over as an update operation ("U"), so full porting
                        // goes through the same path as a changed row.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, p);
                    }
                    break;
            }

            return null;
        }

        private void PortingImmagine(DueKeyWrapper dueKeyWrapper, long? idCloudPosizione)
        {
            // Without a cloud id for the position, no image can be linked, so the method stops.
            if (!idCloudPosizione.HasValue) return;
            // The entity coded "PosizioneSala" provides the EntitaId that ties images to sale
            // positions.
            var entita = _optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "PosizioneSala");

            var request = new RestRequest("/api/Immagini", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Asks for at most one image, page 1 with page size 1, of type 1 that belongs to this
            // entity and record.
            request
                .AddOrUpdateParameter("$filter", $"EntitaId EqualTo ('{entita.Id}') And " +
                    $"RecordId EqualTo ('{idCloudPosizione}') And " +
                    "ImmagineType EqualTo ('1')"
                , ParameterType.QueryString)
                .AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString)
                .AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var immagineDB = base.SendRequestForQueryResult<ImmagineDto>(request, null)?.Items?.FirstOrDefault();


            PosizionePortingSave ?  immaginePortingSave;
            if (immagineDB != null)
            {
                // Builds the update payload on top of the image that already exists in the cloud.
                immaginePortingSave = _pizTabSalePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new PosizionePorting { ImmagineDto = immagineDB });
                // A payload whose entity, record and type are all zero is treated as having no
                // image, so the existing cloud image is left as it is.
                if (immaginePortingSave.ImmagineDtoSave.EntitaId == 0 &&
                    immaginePortingSave.ImmagineDtoSave.RecordId == 0 &&
                    immaginePortingSave.ImmagineDtoSave.ImmagineType == 0)
                {
                    return;
                }

                // Updates the existing image by its cloud id.
                request = new RestRequest($"/api/Immagini/{immagineDB.Id}", method: Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(immaginePortingSave.ImmagineDtoSave);
                base.SendRequest<ImmagineDto>(request, dueKeyWrapper);
            }
            else
            {
                // No cloud image was found, so the payload is built without a base and is posted
                // as a new image unless it is empty.
                immaginePortingSave = _pizTabSalePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
                if (immaginePortingSave.ImmagineDtoSave.EntitaId == 0 &&
                    immaginePortingSave.ImmagineDtoSave.RecordId == 0 &&
                    immaginePortingSave.ImmagineDtoSave.ImmagineType == 0)
                {
                    return;
                }

                request = new RestRequest($"/api/Immagini", method: Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(immaginePortingSave.ImmagineDtoSave);
                base.SendRequest<ImmagineDto>(request, dueKeyWrapper);
            }
        }

        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            // Imports a single row on demand by reading its change-tracking entry filtered on
            // idSala.
            var id = dueKeyWrapper.IntKeys[0];

            var data = ChangeTrackingPortingService.GetChangededTable<PIZTabSaleChangeTracking>(
                     "PIZ_tabSale", $"idSala = {id}");

            if (data != null && data.Any())
            {
                var v = data.FirstOrDefault();
                // Uses the first matching row and keeps the caller's porting type.
                ExecuteAction("PIZ_tabSale", v, new DueKeyWrapper
                {
                    IntKeys = new[] { v.idSala },
                    CloudPortingType = dueKeyWrapper.CloudPortingType,
                });
            }
            // Returns true even when no row matched the id.
            return true;
        }
    }

}
