/*
 * Uploads rows of a local lot-header table to the remote /api/Lotti resource, using the row's ID
 * as its only key. In ChangeTracking mode it sends each tracked change, and in AllTables mode it
 * sends every id returned by a configured query, marked as an update. Inserts and updates are
 * built by TabTestateLottoPortingService and are skipped when the lot Codice is blank. Updates
 * first resolve the cloud id from the local link table, then from the server, and insert the row
 * when neither has one. Deletes send the link key, not the cloud id.
 */
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Lotto;
using RestSharp;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabTestateLottoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built in the constructor; it maps lot rows to LottoDto and keeps the local link between
        /// lot ID and cloud id.
        /// </summary>
        private readonly TabTestateLottoPortingService _lottoPortingService;
        
        public TabTestateLottoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            :base (inizializzazioneServiceInstance,optionManagerIdentifier)
        {
            _lottoPortingService = new TabTestateLottoPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// The tracked-change list is returned only in ChangeTracking mode; the other modes return
        /// null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    // TabTestateLottoChangeTracking exposes ID, the key each change is sent with.
                    var entityChanges = ChangeTrackingPortingService.GetChangededTable<TabTestateLottoChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = entityChanges.Count;
                    foreach (var entityChange in entityChanges)
                    {
                        
                        // The lot ID becomes IntKeys[0], the only key that the update and delete
                        // paths read.
                        ExecuteAction(tabellaDue, entityChange, new DueKeyWrapper { IntKeys = new int[] { entityChange.ID } });
                    }
                    return entityChanges;
                // Viene forzato l'aggiornamento della totalità dei lotti
                case CloudPortingType.AllTables:
                    var tabellaLottoPortingService = new TabTestateLottoPortingService(_optionManagerIdentifier);
                    // If no configured entry matches tabellaDue, the query is null and GetAllId
                    // gets null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    // The "U" operation sends every selected lot through the update path, so lots
                    // missing online end up inserted by ExecutePut.
                    foreach (var id in tabellaLottoPortingService.GetAllId(query))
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
        /// Always returns true, including when the lot is skipped or the server returns no id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoSave = _lottoPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // NON ESEGUE POST PER RECORD CONFLITTUALI
            if (string.IsNullOrEmpty(dtoSave.Codice) || string.IsNullOrWhiteSpace(dtoSave.Codice))
            {
                // A Codice that is null, empty or whitespace means the lot is not sent; it is only
                // logged.
                WriteDoubleLogInfo($"ATTENZIONE: Record scartato per mancanza di codice lotto ");
                return true;
            }

            var request = new RestRequest($"/api/Lotti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(dtoSave);

            // The response is read as a LottoDto; its Id, if present, becomes the cloud id stored
            // locally.
            var response = SendRequest<LottoDto>(request, dueKeyWrapper);

            if (response != null)
            {
                if (response.Id != null)
                {
                    // The wrapper carries the new cloud id into AggiornaIdCloudDue.
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _lottoPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A value here means the lot was linked earlier and the server lookup is skipped.
            var chiaveCloud = _lottoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // Se non trova un id cloud nella tabella di raccordo cerca nel db OnLine
            if (!chiaveCloud.HasValue)
            {
                // The server is searched by the link key built from ChiaveRaccordo and the lot ID;
                // a hit is saved to the link table, and a miss leads to an insert.
                chiaveCloud = RecuperaIdCloudOnline<LottoDto>(
                    dueKeyWrapper,
                    "Lotti",
                    string.Format(_lottoPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                // Se non lo trova esegue l'inserimento
                if (!chiaveCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                    _lottoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The online lot is read first so that the update DTO starts from the server's current
            // data.
            var request01 = new RestRequest($"/api/Lotti/{chiaveCloud.Value}", Method.GET)
            {
                // I dati vengono inviati in formato json
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoSaveOnline = SendRequest<LottoDto>(request01, dueKeyWrapper);

            // FromDbToDtoUpdate gets both the local key and the fetched online DTO to produce the
            // body to send.
            var dtoSaveFromDue = _lottoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoSaveOnline);

            // NON ESEGUE PUT PER RECORD CONFLITTUALI
            if (string.IsNullOrEmpty(dtoSaveFromDue.Codice) || string.IsNullOrWhiteSpace(dtoSaveFromDue.Codice))
            {
                // The Codice rule from ExecutePost also applies to the merged DTO.
                WriteDoubleLogInfo($"ATTENZIONE: Record scartato per mancanza di codice lotto ");
                return true;
            }

            var request = new RestRequest("/api/Lotti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id is sent as the "id" query parameter next to the JSON body.
            request.AddParameter("id", chiaveCloud.Value, ParameterType.QueryString);
            request.AddJsonBody(dtoSaveFromDue);
            SendRequest<LottoDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var chiaveTabellaDue = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest($"/api/Lotti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The remote lot is identified only by the link key made from the local ID.
            request.AddParameter("chiaveRaccordo", string.Format(_lottoPortingService.ChiaveRaccordo, chiaveTabellaDue), ParameterType.QueryString);

            // The non-generic SendRequest is used here and no response content is read.
            SendRequest(request, dueKeyWrapper);
        }
    }
}
