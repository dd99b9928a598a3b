/*
 * Uploads local DDT transport information, keyed by the warehouse document header id, to the cloud
 * MovimentiMagazzinoTrasporti endpoint, then links each uploaded record to its warehouse movement
 * in the cloud. ExecutePorting picks rows from change tracking or from a configured query and
 * passes each one to ExecuteAction. Two helper services read the same wrapper key. One maps
 * transport rows and stores their cloud ids. The other holds the warehouse header's cloud id and
 * maps that movement for update. After each create or update, CollegamentoAMovimentoMagazzino
 * rewrites the movement so that its MovimentoMagazzinoTrasportoId holds the transport cloud id
 * carried in the wrapper.
 */
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabInfoDdtPortingRestService : PortingUploadRestService
    {
        private readonly TabInfoDdtPortingService _tabInfoDdtPortingService;
        private readonly TabTestateMagazzinoPortingService _tabTestateMagazzinoPortingService;

        public TabInfoDdtPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabInfoDdtPortingService =
              new TabInfoDdtPortingService(optionManagerIdentifier);
            _tabTestateMagazzinoPortingService =
              new TabTestateMagazzinoPortingService(optionManagerIdentifier);
        }
        /// <summary>
        /// ChangeTracking builds one wrapper per changed IdTestata, records the change count and
        /// returns the change list. AllTables runs the query configured for this table, treats
        /// every id as an update ("U") and returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeEntityTracking = ChangeTrackingPortingService.GetChangededTable<TabInfoDdtChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    ChangeTrackingTotaleModificheEntita = changeEntityTracking.Count;
                    foreach (var changeTracking in changeEntityTracking)
                    {
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper()
                        {
                            IntKeys = new int[1] { changeTracking.IdTestata }
                        });
                    }
                    return changeEntityTracking;
                case CloudPortingType.AllTables:
                    var service = new TabInfoDdtPortingService(_optionManagerIdentifier);

                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (var id in service.GetAllId(query))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Posts the transport DTO, stores the returned id locally when present, then links the
        /// transport to its movement. The link reads dueKeyWrapper.IdCloud, so the id has to be
        /// written before CollegamentoAMovimentoMagazzino runs. The method always returns true.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var movimentiMagazzinoTrasportoDtoSave = _tabInfoDdtPortingService.FromDbToDtoInsert(dueKeyWrapper);
            RestRequest restRequest = new RestRequest("/api/MovimentiMagazzinoTrasporti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(movimentiMagazzinoTrasportoDtoSave);
            var risultato = SendRequest<MovimentoMagazzinoTrasportoDto>(restRequest, dueKeyWrapper);
            if (risultato != null)
            {
                if (risultato.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = risultato.Id.Value;
                    _tabInfoDdtPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            CollegamentoAMovimentoMagazzino(dueKeyWrapper);

            return true;
        }

        /// <summary>
        /// Requires the warehouse movement to exist in the cloud first. The same header key is
        /// looked up in the movement service, and when it has no cloud id the row is skipped with a
        /// non-blocking log and true is returned, so the batch carries on.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idMovimentoMagazzino = _tabTestateMagazzinoPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idMovimentoMagazzino.HasValue)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Movimento magazzino non trovato su zefiro, non importo il tabInfoDDT collegato (MovimentoMagazzinoTrasporto su Zefiro). IdTestata DUE: {dueKeyWrapper.IntKeys[0]}");
                return true;
            }

            var idCloud = _tabInfoDdtPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // The movement exists but this transport row has no stored cloud id, so it is created.
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            RestRequest restRequest = new RestRequest($"/api/MovimentiMagazzinoTrasporti/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is read so that FromDbToDtoUpdate can build the update from
            // it together with the local row.
            var movimentoMagazzinoTrasporto = SendRequest<MovimentoMagazzinoTrasportoDto>(restRequest, dueKeyWrapper);
            var movimentiMagazzinoTrasportoDtoSave = _tabInfoDdtPortingService.FromDbToDtoUpdate(dueKeyWrapper, movimentoMagazzinoTrasporto);

            restRequest = new RestRequest("/api/MovimentiMagazzinoTrasporti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Unlike the GET, the PUT sends the id as an id query parameter rather than in the
            // path.
            restRequest.AddParameter("id", idCloud.Value, ParameterType.QueryString);
            restRequest.AddJsonBody(movimentiMagazzinoTrasportoDtoSave);
            // Set before the request so that the link step below has the transport id even when
            // the response is null or has no id.
            dueKeyWrapper.IdCloud = idCloud.Value;
            var risultato = SendRequest<MovimentoMagazzinoTrasportoDto>(restRequest, dueKeyWrapper);
            if (risultato != null)
            {
                if (risultato.Id.HasValue)
                {
                    // The id is only copied into the wrapper, not saved locally, since the record
                    // already has a stored cloud id; a response without it leaves that one.
                    dueKeyWrapper.IdCloud = risultato.Id.Value;
                }
            }
            CollegamentoAMovimentoMagazzino(dueKeyWrapper);

            return true;
        }

        /// <summary>
        /// Deletes by key string: the first integer key (the header id) is placed into
        /// ChiaveRaccordo's format string and sent as the chiaveRaccordo query parameter.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idImpostazione = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/MovimentiMagazzinoTrasporti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabInfoDdtPortingService.ChiaveRaccordo, idImpostazione), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Reads the warehouse movement by the header's stored cloud id, builds its update DTO from
        /// the local header and the fetched movement, points it at the transport, and sends it back
        /// with PUT.
        /// </summary>
        private void CollegamentoAMovimentoMagazzino(DueKeyWrapper dueKeyWrapper)
        {
            var idCloudMovimentoMagazzino = _tabTestateMagazzinoPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            RestRequest restRequestMovimentoMagazzino = new RestRequest($"/api/MovimentiMagazzino/{idCloudMovimentoMagazzino}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            MovimentoMagazzinoDto movimentoMagazzinoTrasporto =
                SendRequest<MovimentoMagazzinoDto>(restRequestMovimentoMagazzino, dueKeyWrapper);

            // When the GET returns nothing or a record without an id, the header's stored cloud id
            // is overwritten with -1 and no link is made. The new wrapper reuses the caller's
            // IntKeys array.
            if (movimentoMagazzinoTrasporto == null || !movimentoMagazzinoTrasporto.Id.HasValue)
            {
                WriteDoubleLogInfo($"ERRORE NON BLOCCANTE: Movimento magazzino non trovato su zefiro. IdTestata DUE: {dueKeyWrapper.IntKeys[0]}");
                //Se il movimento non viene trovato su zefiro non effettuo neanche il collegamento
                _tabTestateMagazzinoPortingService?.AggiornaIdCloudDue(new DueKeyWrapper() { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                return;
            }

            var movimentiMagazzinoTrasportoDtoSave = _tabTestateMagazzinoPortingService.FromDbToDtoUpdate(dueKeyWrapper, movimentoMagazzinoTrasporto);
            // The wrapper's IdCloud is the transport's cloud id. For example, if ExecutePost
            // received id 57, the movement is sent back with MovimentoMagazzinoTrasportoId 57.
            movimentiMagazzinoTrasportoDtoSave.MovimentoMagazzinoTrasportoId = dueKeyWrapper.IdCloud;

            restRequestMovimentoMagazzino = new RestRequest($"/api/MovimentiMagazzino/{idCloudMovimentoMagazzino}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequestMovimentoMagazzino.AddJsonBody(movimentiMagazzinoTrasportoDtoSave);
            SendRequest<MovimentoMagazzinoDto>(restRequestMovimentoMagazzino, dueKeyWrapper);
        }
    }
}
