/*
 * Uploads recipe ingredient rows to the cloud bill-of-materials endpoints. ExecutePorting selects
 * rows, either change-tracking entries keyed by idRiga or all ids from the configured query, and
 * passes each to ExecuteAction with a one-element key wrapper. Inserts and updates share one path,
 * which posts the row data to /api/DistinteBase/ImpostaRicetta/ChangeTracking. Deletion first
 * finds the detail's parent DistintaBase, then deletes the detail by ChiaveRaccordo, and finally
 * deletes the parent if it no longer has any details.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabIngredientiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor and used for DTO building and for the ChiaveRaccordo
        /// format in delete filters.
        /// </summary>
        private readonly PIZTabIngredientiPortingService _pizTabIngredientiPortingService;

        public PIZTabIngredientiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabIngredientiPortingService = new PIZTabIngredientiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var pizTabIngredientiChangeTracking = ChangeTrackingPortingService.GetChangededTable<PIZTabIngredientiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is set from the full change list before the per-row loop runs.
                    ChangeTrackingTotaleModificheEntita = pizTabIngredientiChangeTracking.Count;

                    foreach (var tab in pizTabIngredientiChangeTracking)
                    {
                        // The ingredient row id is the only key, so IntKeys holds one element,
                        // read back as IntKeys[0] in ExecuteDelete.
                        ExecuteAction(tabellaDue, tab, new DueKeyWrapper() { IntKeys = new int[] { tab.idRiga } });
                    }
                    return pizTabIngredientiChangeTracking;

                case CloudPortingType.AllTables:
                    var pizTabIngredientiPortingService = new PIZTabIngredientiPortingService(_optionManagerIdentifier);
                    // The query is the one configured for the entry matching tabellaDue; it yields
                    // null when the option identifier or table config is null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var keys = pizTabIngredientiPortingService.GetAllId(query);
                    foreach (var key in keys)
                    {
                        // Every row in a full porting is submitted with a synthetic change of
                        // operation "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, key);
                    }

                    break;
            }

            return null;
        }


        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The null-conditional operator leaves dto null if the service field is null; the next
            // check covers that case too.
            var dto = _pizTabIngredientiPortingService?.FromDbToDtoInsertData(dueKeyWrapper, null);
            // A row is discarded when the DTO is null or has no IdPietanzaDue. It still returns
            // true, so the discard counts as handled, with only a log line.
            if (dto?.IdPietanzaDue == null)
            {
                WriteDoubleLogInfo("RECORD SCARTATO: la pietanza o um ricetta non esistono.");
                return true;
            }

                var request2 = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
                };
                // AddJsonBody serializes the whole DTO as the request body, which sets the recipe
                // for the dish on the cloud side.
                request2.AddJsonBody(dto);

                // Unlike the address upload, no cloud id is read from the response or stored
                // locally.
                var res = SendSimpleRequest<System.Collections.Generic.List<DistintaBaseDettaglio>>(request2);

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Update reuses the insert path because the ImpostaRicetta endpoint receives the row
            // data in both cases.
            return ExecutePost(dueKeyWrapper);
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The local row id is formatted into the ChiaveRaccordo that both the lookup and the
            // delete use.
            var id = dueKeyWrapper.IntKeys[0];

            // Qui bisogna inviarlo sul Web e capire l'esito, è un singolo oggetto
            var request = new RestRequest("/api/DistinteBaseDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };

            // A page size of 1 on page 1 is enough, because only the first matching detail is
            // needed.
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$filter", "ChiaveRaccordo EqualTo ('" + string.Format(_pizTabIngredientiPortingService.ChiaveRaccordo, id) + "')", ParameterType.QueryString);

            // The detail is read before it is deleted, because its DistintaBaseId can no longer be
            // found once the record is gone.
            DistintaBaseDettaglioDto distintaBase = SendRequestForQueryResult<DistintaBaseDettaglioDto>(request, dueKeyWrapper).Items.FirstOrDefault();

            // Qui bisogna inviarlo sul Web e capire l'esito, è un singolo oggetto
            request = new RestRequest("/api/DistinteBaseDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };

            // The detail is deleted by ChiaveRaccordo rather than by cloud id.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabIngredientiPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);

            // Se DistintaBase non ha più DistintaBaseDettaglio allora deve essere cancellata
            if (distintaBase != null)
            {
                // The parent check runs only when the detail was found; if the lookup returned
                // nothing, the parent is left untouched.
                request = new RestRequest("/api/DistinteBaseDettagli", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120 * ParamTimeoutWrapper,
                    JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
                };

                request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                // A single result is enough to tell whether any detail still belongs to the same
                // DistintaBase.
                request.AddOrUpdateParameter("$filter", $"DistintaBaseId EqualTo ('{distintaBase.DistintaBaseId}')", ParameterType.QueryString);

                // Example: a base with two details keeps its parent after the first delete,
                // because one detail remains. After the second delete the query finds nothing and
                // the parent is removed.
                if (!SendRequestForQueryResult<DistintaBaseDettaglioDto>(request, dueKeyWrapper).Items.Any())
                {
                    request = new RestRequest($"/api/DistinteBase/{distintaBase.DistintaBaseId}", Method.DELETE)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120 * ParamTimeoutWrapper,
                        JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
                    };

                    // The parent is deleted by its cloud id in the URL path, and the response is
                    // not checked.
                    SendRequest(request, dueKeyWrapper);
                }
            }
        }

    }
}
