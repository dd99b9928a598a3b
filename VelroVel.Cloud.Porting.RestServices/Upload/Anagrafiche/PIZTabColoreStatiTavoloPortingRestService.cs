/*
 * Pushes table-state colour records from the local database to a cloud REST API, pairing each
 * table state (StatiTavoli) with a graphic object (OggettiGrafici) that points back to it through
 * RecordId and EntitaId. ExecutePost creates the state, records the returned cloud id locally,
 * then creates the graphic object. ExecutePut finds the cloud id, first in the local mapping, then
 * online, and falls back to ExecutePost when neither has it; it then reads the current state and
 * graphic object, builds update DTOs and either updates or creates the graphic object.
 * ExecuteDelete addresses the state by a formatted link key rather than by cloud id.
 * ExecutePorting feeds keys to the base ExecuteAction, either from change tracking or from a
 * configured full-table query.
 */
using System.Linq;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.StatoTavolo;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Upload service for table states; every request uses JSON, a 120000 ms timeout and the
    /// Newtonsoft serializer.
    /// </summary>
    public class PIZTabColoreStatiTavoloPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads local rows, builds the save DTOs and keeps the local-to-cloud id mapping used by
        /// every Execute method.
        /// </summary>
        private readonly PIZTabColoreStatiTavoloPortingService _pizTabColoreStatiTavoloPortingService;

        public PIZTabColoreStatiTavoloPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabColoreStatiTavoloPortingService = new PIZTabColoreStatiTavoloPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null second argument means the insert DTO is built from local data only, with no
            // existing cloud record to merge.
            var dtoSave = _pizTabColoreStatiTavoloPortingService?.FromDbToDtoInsertData(dueKeyWrapper, null);

            var request = new RestRequest("/api/StatiTavoli", Method.POST)
                              {
                                  RequestFormat = DataFormat.Json,
                                  Timeout = 120000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };

            request.AddJsonBody(dtoSave.StatoTavoloDtoSave);

            var dtoResult = SendRequest<StatoTavoloDto>(request, dueKeyWrapper);

            // The graphic object is created only when the cloud returned a state id; without one
            // it is skipped, but the method still returns true.
            if (dtoResult != null && dtoResult.Id != null)
            {
                // The id is stored on the wrapper first so that AggiornaIdCloudDue can persist it
                // and RecordId below can use it.
                dueKeyWrapper.IdCloud = dtoResult.Id.Value;

                _pizTabColoreStatiTavoloPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                request = new RestRequest("/api/OggettiGrafici", Method.POST)
                              {
                                  RequestFormat = DataFormat.Json,
                                  Timeout = 120000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };

                dtoSave.OggettoGraficoDtoSave.RecordId = dueKeyWrapper.IdCloud.Value;
                // The entity id is looked up by the code "StatoTavolo" in the option manager's
                // entity list; a null Id throws FwkException "-1000" before anything is sent.
                dtoSave.OggettoGraficoDtoSave.EntitaId = (this._optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "StatoTavolo").Id) ?? throw new FwkException("-1000", "id entità non trovato per l'entità StatoTavolo.");

                request.AddJsonBody(dtoSave.OggettoGraficoDtoSave);

                SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The local mapping is tried first so the online search is only made for rows not yet
            // linked.
            var idCloud = _pizTabColoreStatiTavoloPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                // The online search uses the link key built from ChiaveRaccordo and the first int
                // key; with IntKeys [5], 5 fills the format placeholder.
                idCloud = RecuperaIdCloudOnline<StatoTavoloDto>(dueKeyWrapper, "StatiTavoli", string.Format(_pizTabColoreStatiTavoloPortingService?.ChiaveRaccordo,
                                                                                                      dueKeyWrapper.IntKeys[0]), null);

                if (idCloud == null)
                {
                    // The state is not in the cloud at all, so the update becomes an insert.
                    return this.ExecutePost(dueKeyWrapper);
                }

                // The id was found online but not locally, so the local mapping is saved before
                // continuing.
                _pizTabColoreStatiTavoloPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var request = new RestRequest($"/api/StatiTavoli/{idCloud}", Method.GET)
                              {
                                  RequestFormat = DataFormat.Json,
                                  Timeout = 120000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };

            // The current cloud state is read so that FromDbToDtoUpdateData can build the update
            // on top of it.
            var dto = SendRequest<StatoTavoloDto>(request, dueKeyWrapper);

            request = new RestRequest("/api/OggettiGrafici", Method.GET)
                          {
                              RequestFormat = DataFormat.Json,
                              Timeout = 120000,
                              JsonSerializer = NewtonsoftJsonSerializer.Default
                          };

            var entita = this._optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "StatoTavolo");

            if (entita == null)
            {
                throw new FwkException("EntitaNotFound", string.Format(FwkUserMessage.IdRecordDuplicatoNonPresente, "StatoTavolo"));
            }

            // The graphic object is matched on the state's cloud id, the StatoTavolo entity id and
            // the EasyPosMobileApp device type; only the first item of page 1 (size 20) is used.
            request.AddOrUpdateParameter("$filter",
                                         $"RecordId EqualTo ('{idCloud}') " +
                                         $"And EntitaId EqualTo ('{entita.Id}') " +
                                         $"And DispositivoType EqualTo ('{(int)DispositivoType.EasyPosMobileApp}')",
                                         ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "20", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var dtoOggettoGrafico = SendRequestForQueryResult<OggettoGraficoDto>(request, dueKeyWrapper)?.Items?.FirstOrDefault();

            // Both existing cloud DTOs are passed together; dtoOggettoGrafico may be null here
            // when no graphic object matched.
            var dtoSave = _pizTabColoreStatiTavoloPortingService?.FromDbToDtoUpdateData(dueKeyWrapper, new StatoTavoloDtos { StatoTavoloDto = dto, OggettoGraficoDto = dtoOggettoGrafico });

            request = new RestRequest("/api/StatiTavoli", Method.PUT)
                          {
                              RequestFormat = DataFormat.Json,
                              Timeout = 120000,
                              JsonSerializer = NewtonsoftJsonSerializer.Default
                          };

            // The id travels as a query-string parameter, not as part of the path.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(dtoSave.StatoTavoloDtoSave);

            var dtoResult = SendRequest<StatoTavoloDto>(request, dueKeyWrapper);

            // With no matching graphic object one is created, so a later Put can update it
            // instead.
            if (dtoOggettoGrafico == null)
            {
                request = new RestRequest("/api/OggettiGrafici", Method.POST)
                              {
                                  RequestFormat = DataFormat.Json,
                                  Timeout = 120000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };

                if (dtoResult != null && dtoResult.Id != null)
                {
                    dtoSave.OggettoGraficoDtoSave.RecordId = dtoResult.Id.Value;
                    // DispositivoType is set explicitly so the record satisfies the same filter
                    // that the next Put searches with.
                    dtoSave.OggettoGraficoDtoSave.DispositivoType = DispositivoType.EasyPosMobileApp;
                    dtoSave.OggettoGraficoDtoSave.EntitaId = (this._optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "StatoTavolo").Id) ?? throw new FwkException("-1000", "id entità non trovato per l'entità StatoTavolo.");

                    request.AddJsonBody(dtoSave.OggettoGraficoDtoSave);

                    SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
                }
            }
            else
            {
                request = new RestRequest("/api/OggettiGrafici", Method.PUT)
                              {
                                  RequestFormat = DataFormat.Json,
                                  Timeout = 120000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };

                // The existing graphic object is updated in place by its own cloud id.
                request.AddParameter("id", dtoOggettoGrafico.Id, ParameterType.QueryString);
                request.AddJsonBody(dtoSave.OggettoGraficoDtoSave);

                SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
            }

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first int key is the local table-state id, the same key ExecutePorting puts into
            // the wrapper.
            int idStatoTavolo = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest("/api/StatiTavoli", Method.DELETE)
                                      {
                                          RequestFormat = DataFormat.Json,
                                          Timeout = 120000,
                                          JsonSerializer = NewtonsoftJsonSerializer.Default
                                      };

            // Deletion is by link key, formatted the same way as the online lookup in ExecutePut.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabColoreStatiTavoloPortingService?.ChiaveRaccordo, idStatoTavolo), ParameterType.QueryString);

            this.SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Only rows changed since the last run are returned; their count goes into
                    // ChangeTrackingTotaleModificheEntita.
                    var changed = ChangeTrackingPortingService.GetChangededTable<PIZTabColoreStatiTavoloChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = changed.Count;

                    foreach (var changeTracking in changed)
                    {
                        // Each change is wrapped with idStato as its single int key, which the
                        // Execute methods read as IntKeys[0].
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper { IntKeys = new[] { changeTracking.idStato } });
                    }

                    // The change list is returned only in this mode; AllTables falls through to
                    // return null.
                    return changed;

                case CloudPortingType.AllTables:
                    var portingService = new PIZTabColoreStatiTavoloPortingService(this._optionManagerIdentifier);

                    // The full-table query is the one configured for the entry whose TabellaDUE
                    // equals tabellaDue.
                    var query = this._optionManagerIdentifier
                                ?.TableConfig
                                ?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)
                                .Query;

                    foreach (var keyWrapper in portingService.GetAllId(query))
                    {
                        // Every row is marked as an update ("U"), whether or not it already exists
                        // in the cloud.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, keyWrapper);
                    }

                    break;
            }

            return null;
        }
    }
}
