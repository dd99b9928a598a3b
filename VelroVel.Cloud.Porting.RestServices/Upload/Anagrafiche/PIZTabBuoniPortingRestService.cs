/*
 * Uploads voucher records from a local table to a cloud REST API, together with the graphic object
 * linked to each voucher. ExecutePorting collects record keys, either from change-tracking rows or
 * from a configured query over the whole table, and passes each one to the inherited
 * ExecuteAction. The ExecutePost, ExecutePut and ExecuteDelete overrides build RestSharp requests
 * against the Buoni and OggettiGrafici endpoints. They use the porting service to map local rows
 * to DTOs and to store the returned cloud id locally. ExecutePut first resolves the cloud id and
 * falls back to ExecutePost when none can be found, so records missing from the cloud are created
 * even when they arrive as updates.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Buono;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabBuoniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by the post, put and delete paths for DTO
        /// mapping, cloud id storage and the ChiaveRaccordo format string.
        /// </summary>
        private readonly PIZTabBuoniPortingService _pizTabBuoniPortingService;

        public PIZTabBuoniPortingRestService
        (InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabBuoniPortingService =
                new PIZTabBuoniPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns the change-tracking list in ChangeTracking mode, and null for AllTables or any
        /// other mode.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    //Metodo Generico
                    List<PIZTabBuoniChangeTracking> allChangeTracking =
                        ChangeTrackingPortingService.GetChangededTable
                            <PIZTabBuoniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // Set from the count of rows read, before any action runs.
                    ChangeTrackingTotaleModificheEntita = allChangeTracking.Count;

                    // Each row is keyed by its single integer idTipoBuono, so the wrapper holds
                    // exactly one IntKeys entry, which ExecutePut and ExecuteDelete read as
                    // IntKeys[0].
                    foreach (PIZTabBuoniChangeTracking pizTabBuoniChangeTracking in allChangeTracking)
                        ExecuteAction
                        (tabellaDue,
                            pizTabBuoniChangeTracking,
                            new DueKeyWrapper {IntKeys = new[] { pizTabBuoniChangeTracking.idTipoBuono }});

                    return allChangeTracking;

                case CloudPortingType.AllTables:
                    // Built from the same _optionManagerIdentifier as the field, but as a separate
                    // instance used only for the key query.
                    PIZTabBuoniPortingService pizTabBuoniPortingService =
                        new PIZTabBuoniPortingService(_optionManagerIdentifier);

                    // Ricavo tutte le chiave primarie
                    foreach (var dueKeyWrapper in pizTabBuoniPortingService.GetAllId
                        (_optionManagerIdentifier
                            ?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)
                            .Query))
                        // Inizio eseguiamo le action
                        ExecuteAction
                            (tabellaDue,
                                new BaseChangeTracking
                                {
                                    SYS_CHANGE_OPERATION = "U"
                                },
                                dueKeyWrapper);

                    break;
            }

            return null;
        }

        /// <summary>
        /// Posts the voucher first. The graphic object is posted only when the response carries an
        /// Id, because it must reference that id. Returns true whether or not the voucher came back
        /// with an id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            BuonoDtoSaves buonoDtoSaves =
                _pizTabBuoniPortingService.FromDbToDtoInsertData(dueKeyWrapper);
            // The timeout is 120000 ms, which is 120 seconds, the same value every request in this
            // class uses.
            RestRequest restRequest = new RestRequest("/api/Buoni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddBody(buonoDtoSaves.BuonoDtoSave);

            BuonoDto buonoDtoRitorno =
                SendRequest<BuonoDto>(restRequest, dueKeyWrapper);
            // Verifichiamo se il buono è stato salvato
            if (buonoDtoRitorno != null && buonoDtoRitorno.Id != null)
            {
                // Aggiorno IdCloud
                dueKeyWrapper.IdCloud = buonoDtoRitorno.Id.Value;

                // Writes the cloud id back locally before the graphic object is posted, so it is
                // kept even if that second request fails.
                _pizTabBuoniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                
                restRequest = new RestRequest("/api/OggettiGrafici", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // RecordId links the graphic object to the voucher that was just created.
                buonoDtoSaves.OggettoGraficoDtoSave.RecordId = dueKeyWrapper.IdCloud.Value;
                // EntitaId comes from the entity with Codice "Buono". If that entity has no Id,
                // FwkException "-1000" is thrown after the voucher has already been saved.
                buonoDtoSaves.OggettoGraficoDtoSave.EntitaId =
                    _optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "Buono").Id ??
                    throw new FwkException("-1000", "id entità non trovato per l'entità Buono.");
                restRequest.AddBody(buonoDtoSaves.OggettoGraficoDtoSave);
                SendRequest<OggettoGraficoDto>(restRequest, dueKeyWrapper);
            }

            return true;
        }

        /// <summary>
        /// Resolves the cloud id in this order: the locally stored value, then an online lookup by
        /// ChiaveRaccordo, then a fresh post when both return null.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud =
                _pizTabBuoniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                // ChiaveRaccordo is a format string that string.Format fills with IntKeys[0]. The
                // same key is used in ExecuteDelete.
                idCloud = RecuperaIdCloudOnline<BuonoDto>(dueKeyWrapper, "Buoni",
                    string.Format(_pizTabBuoniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (idCloud == null)
                    // Non esiste nel ChangeTracking un changetracking di Insert
                    // Ma L'IdCloud non è stato retituito da un metodo GET quindi inseriamolo
                    return ExecutePost(dueKeyWrapper);

                // Runs only when the online lookup found an id, and passes the same wrapper to be
                // stored locally.
                _pizTabBuoniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Fetches the current cloud voucher so the mapper can build the update from it
            // together with the local row.
            RestRequest restRequest = new RestRequest($"/api/Buoni/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            BuonoDto buonoDto = SendRequest<BuonoDto>(restRequest, dueKeyWrapper);

            restRequest = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            EntitaDto entitaDto = _optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "Buono");
            if (entitaDto == null)
                throw new FwkException("EntitaNotFound",
                    string.Format(FwkUserMessage.IdRecordDuplicatoNonPresente, "StatoTavolo"));

            // Filters by voucher id, entity id and DispositivoType 0. Only the first page of 20
            // results is requested, and only its first item is used.
            restRequest.AddOrUpdateParameter("$filter", $@"RecordId EqualTo ('{idCloud}') " +
                                                        $@"And EntitaId EqualTo ('{entitaDto.Id}') " +
                                                        @"And DispositivoType EqualTo ('0')", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$pagesize", "20", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            QueryResultDto<OggettoGraficoDto> queryResultDto =
                SendRequestForQueryResult<OggettoGraficoDto>(restRequest, dueKeyWrapper);

            // OggettoGraficoDto is null when the query finds no match or returns nothing. This
            // later decides between posting and putting the graphic object.
            var buonoDtos = new BuonoDtos
            {
                BuonoDto = buonoDto,
                OggettoGraficoDto = queryResultDto?.Items?.FirstOrDefault()
            };

            BuonoDtoSaves buonoDtoSaves =
                _pizTabBuoniPortingService.FromDbToDtoUpdateData(dueKeyWrapper, buonoDtos);

            restRequest = new RestRequest("/api/Buoni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud id goes in the query string and the mapped DTO goes in the JSON body.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddJsonBody(buonoDtoSaves.BuonoDtoSave);

            BuonoDto buonoDtoRitorno = SendRequest<BuonoDto>(restRequest, dueKeyWrapper);

            // With no existing graphic object, a new one is created, but only when the voucher
            // update returned an id to link it to.
            if (buonoDtos.OggettoGraficoDto == null)
            {
                // Verifichiamo se il buono è stato salvato
                if (buonoDtoRitorno != null && buonoDtoRitorno.Id != null)
                {
                    restRequest = new RestRequest("/api/OggettiGrafici", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };

                    buonoDtoSaves.OggettoGraficoDtoSave.RecordId = buonoDtoRitorno.Id.Value;
                    // DispositivoType is set to SelfOrderApp here, while the post path keeps
                    // whatever value the mapper produced.
                    buonoDtoSaves.OggettoGraficoDtoSave.DispositivoType = DispositivoType.SelfOrderApp;
                    buonoDtoSaves.OggettoGraficoDtoSave.EntitaId =
                        _optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "Buono").Id ??
                        throw new FwkException("-1000", "id entità non trovato per l'entità Buono.");
                    restRequest.AddJsonBody(buonoDtoSaves.OggettoGraficoDtoSave);
                    SendRequest<OggettoGraficoDto>(restRequest, dueKeyWrapper);
                }
            }
            else
            {
                // An existing graphic object is updated under its own id, not the voucher id.
                restRequest = new RestRequest("/api/OggettiGrafici", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                restRequest.AddParameter("id", buonoDtos.OggettoGraficoDto.Id, ParameterType.QueryString);
                restRequest.AddJsonBody(buonoDtoSaves.OggettoGraficoDtoSave);
                SendRequest<OggettoGraficoDto>(restRequest, dueKeyWrapper);
            }

            return true;
        }

        /// <summary>
        /// Deletes by the ChiaveRaccordo built from IntKeys[0] instead of the cloud id, so no local
        /// id lookup is needed. No request here touches the graphic object.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idBuonoDue = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/Buoni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("chiaveRaccordo", string.Format(_pizTabBuoniPortingService.ChiaveRaccordo, idBuonoDue),
                ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
