/*
 * Uploads rows of a local groups table to the remote /api/CategorieAziende resource, using the
 * row's integer id as its only key. ExecutePorting picks the rows either from change tracking or
 * from a configured query over the whole table, and passes each to ExecuteAction inside a
 * DueKeyWrapper. ExecutePost and ExecutePut build DTOs through TabGruppiMagazziniPortingService,
 * skip rows whose Descrizione is blank, and save the cloud id they get back or find through
 * AggiornaIdCloudDue. ExecutePut falls back to ExecutePost when no cloud id is found in the link
 * table or online. ExecuteDelete finds the remote record by its link key, not by cloud id.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAzienda;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serialization.Json;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabGruppiMagazziniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor; it maps local rows to DTOs, looks up cloud ids and stores
        /// them against local keys.
        /// </summary>
        private readonly TabGruppiMagazziniPortingService _tabGruppiMagazziniPortingService;
        public TabGruppiMagazziniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabGruppiMagazziniPortingService = new TabGruppiMagazziniPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns the list of tracked changes in ChangeTracking mode and null in every other mode.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    // Typed to TabGruppiMagazziniChangeTracking so that each entry exposes
                    // idGruppo, the local key used below.
                    var entityChanges = ChangeTrackingPortingService.GetChangededTable<TabGruppiMagazziniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = entityChanges.Count;
                    foreach (var entityChange in entityChanges)
                    {
                        // The wrapper holds idGruppo as its single int key, which ExecutePut and
                        // ExecuteDelete read back as IntKeys[0].
                        ExecuteAction(tabellaDue, entityChange, new DueKeyWrapper { IntKeys = new int[] { entityChange.idGruppo } });
                    }
                    return entityChanges;
                // Viene forzato l'aggiornamento della totalità delle categorie aziende
                case CloudPortingType.AllTables:
                    var tabGruppiMagazziniPortingService = new TabGruppiMagazziniPortingService(_optionManagerIdentifier);
                    // The query comes from the first AllTables_PortingTables entry whose
                    // TabellaDUE matches; a null anywhere in the chain passes a null query to
                    // GetAllId.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    // Every id is paired with a change record marked "U", the change-tracking
                    // update code, so a full run sends all rows as updates; ExecutePut inserts any
                    // that are not online yet.
                    foreach (var id in tabGruppiMagazziniPortingService.GetAllId(query))
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);

                    return null;
                default:
                    return null;
            }

        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
        }

        /// <summary>
        /// Returns true both when a row is skipped and when the server gives no id back, so neither
        /// case is reported as a failure.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoSave = _tabGruppiMagazziniPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // NON ESEGUE POST PER RECORD CONFLITTUALI
            if (string.IsNullOrEmpty(dtoSave.Descrizione) || string.IsNullOrWhiteSpace(dtoSave.Descrizione))
            {
                // A Descrizione that is null, empty or only spaces, such as "  ", gets the row
                // logged and dropped without calling the server.
                WriteDoubleLogInfo($"ATTENZIONE: Record scartato per mancanza di descrizione!");
                return true;
            }

            // The timeout is 120000 ms, which is two minutes, and the body is serialized with
            // Newtonsoft.
            var request = new RestRequest($"/api/CategorieAziende", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(dtoSave);

            // If the response is null or has no Id, the link table is left unchanged.
            var response = SendRequest<CategoriaAziendaDto>(request, dueKeyWrapper);

            if (response != null)
            {
                if (response.Id != null)
                {
                    // IdCloud is set on the wrapper first so that AggiornaIdCloudDue can store it
                    // against the local key.
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _tabGruppiMagazziniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The first lookup is in the local link table, keyed by the local id.
            var chiaveCloud = _tabGruppiMagazziniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // Se non trova un id cloud nella tabella di raccordo cerca nel db OnLine
            if (!chiaveCloud.HasValue)
            {
                // The second lookup asks the server by link key, which is the ChiaveRaccordo
                // pattern filled with IntKeys[0]; if a key is found there, AggiornaIdCloudDue
                // records it locally before the update goes on.
                chiaveCloud = RecuperaIdCloudOnline<CategoriaAziendaDto>(
                    dueKeyWrapper,
                    "CategorieAziende",
                    string.Format(_tabGruppiMagazziniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                );

                // Se non lo trova esegue l'inserimento
                if (!chiaveCloud.HasValue)
                {
                    // No remote record exists, so the row is inserted and the result of
                    // ExecutePost becomes the result of this call.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                    _tabGruppiMagazziniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current remote record is fetched first so that FromDbToDtoUpdate can apply the
            // local values on top of it.
            var request01 = new RestRequest($"/api/CategorieAziende/{chiaveCloud.Value}", Method.GET)
            {
                // I dati vengono inviati in formato json
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoSaveOnline = SendRequest<CategoriaAziendaDto>(request01, dueKeyWrapper);

            var dtoSaveFromDue = _tabGruppiMagazziniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoSaveOnline);

            // NON ESEGUE PUT PER RECORD CONFLITTUALI
            if (string.IsNullOrEmpty(dtoSaveFromDue.Descrizione) || string.IsNullOrWhiteSpace(dtoSaveFromDue.Descrizione))
            {
                WriteDoubleLogInfo($"ATTENZIONE: Record scartato per mancanza di descrizione.");
                return true;
            }

            var request = new RestRequest("/api/CategorieAziende", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id goes in the query string and the merged DTO goes in the JSON body.
            request.AddParameter("id", chiaveCloud.Value, ParameterType.QueryString);
            request.AddJsonBody(dtoSaveFromDue);
            SendRequest<CategoriaAziendaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the local key is needed; no cloud id is looked up before deleting.
            var chiaveTabellaDue = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest($"/api/CategorieAziende", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The server finds the record to delete by its link key, built the same way as in
            // ExecutePut.
            request.AddParameter("chiaveRaccordo", string.Format(_tabGruppiMagazziniPortingService.ChiaveRaccordo, chiaveTabellaDue), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
