/*
 * Ports rows of the tabFidelity_Tessere table to a cloud REST API, unless the
 * Fidelity_MotoreCalcoloOnline option is 1. ExecutePorting collects keys either from
 * change-tracking rows or from a configured all-rows query, and hands each to ExecuteAction in the
 * base class. ExecutePost, ExecutePut and ExecuteDelete send the card itself to /api/Fidelities.
 * After a card is saved, four upsert helpers run in a fixed order: accrual type, campaign,
 * initiative, then balance. Each later step needs ids returned by the earlier ones, so a missing
 * id stops the chain. The helpers look up an existing record first, then PUT to it or POST a new
 * one.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityCampagna;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityMontante;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoMontante;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Upload service for loyalty cards, built on PortingUploadRestService, which supplies
    /// SendRequest, SendRequestForQueryResult, ExecuteAction, logging and the option and
    /// change-tracking services used here.
    /// </summary>
    public class TabFidelityTesserePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Converter and key store for local card rows. It builds the save DTOs, reads and writes
        /// the stored cloud id, and holds the ChiaveRaccordo pattern used for deletes.
        /// </summary>
        private readonly TabFidelityTesserePortingService _tabFidelityTesserePortingService;

        public TabFidelityTesserePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Built once from the same option identifier the base class receives, so every
            // operation of this instance shares one converter.
            _tabFidelityTesserePortingService = new TabFidelityTesserePortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns the list of changed rows in ChangeTracking mode. It returns null in AllTables
        /// mode, for any other porting type, and when the online calculation option skips the
        /// table.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // When the option equals 1, no row of this table is sent at all, whatever the porting
            // type.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1)
            {
                WriteDoubleLogInfo($"Fidelity_MotoreCalcoloOnline => true ::: Non processo record tabFidelity_Tessere.");
                return null;
            }

            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // Reads the rows of tabellaDue that change tracking reports as changed,
                        // each carrying an ID and its change operation.
                        List<TabFidelityTessereChangeTracking> fidelityTessereChangedChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabFidelityTessereChangeTracking>(tabellaDue,
                                                                                     CloudPortingType.ChangeTracking);
                        // Stores the number of changed rows before any of them is processed, so
                        // the base class has the total for this run.
                        ChangeTrackingTotaleModificheEntita = fidelityTessereChangedChangeTracking.Count;

                        foreach (TabFidelityTessereChangeTracking fidelityTessereChangeTracking in fidelityTessereChangedChangeTracking)
                        {
                            // Each row is keyed by its integer ID alone. The row itself is passed
                            // as the change record, so ExecuteAction sees its real change
                            // operation.
                            ExecuteAction(tabellaDue, fidelityTessereChangeTracking, new DueKeyWrapper() { IntKeys = new int[] { fidelityTessereChangeTracking.ID } });
                        }
                        return fidelityTessereChangedChangeTracking;
                    }


                case CloudPortingType.AllTables:
                    {
                        TabFidelityTesserePortingService fidelityPortingService = new TabFidelityTesserePortingService(_optionManagerIdentifier);

                        // Picks the query text from the AllTables entry whose TabellaDUE equals
                        // tabellaDue. GetAllId uses that query to list every key to send.
                        string sqlQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                        foreach (DueKeyWrapper dueId in fidelityPortingService.GetAllId(sqlQuery))
                        {
                            // No change-tracking row exists in this mode, so each key gets a
                            // synthetic record whose SYS_CHANGE_OPERATION is "U". For example, a
                            // table with keys 3 and 8 yields two calls, both marked as updates.
                            ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, dueId);
                        }
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Creates the card in the cloud and stores the returned cloud id locally. It then upserts
        /// the card's accrual type, campaign, initiative and balance in that order. It returns true
        /// whatever the requests return.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Trasformo il dato di porting nel dto di inserimento.
            FidelityPortingSave fidelityPortingSave = _tabFidelityTesserePortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);

            // The RestSharp timeout is in milliseconds, so 120000 allows two minutes per call.
            // Every request in this class uses the same value.
            RestRequest restRequest = new RestRequest($"/api/Fidelities", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default,
            };

            // Only the card part of the composite save DTO goes in this body. The other parts go
            // to their own endpoints below.
            restRequest.AddJsonBody(fidelityPortingSave?.FidelityDtoSave);

            // Inserisco
            FidelityDto fidelityDto = SendRequest<FidelityDto>(restRequest, dueKeyWrapper);

            // If the POST gives no DTO or no Id, nothing is stored locally and no related record
            // is sent. The method still returns true.
            if (fidelityDto != null)
            {
                if (fidelityDto.Id != null)
                {
                    // Assegna id cloud
                    dueKeyWrapper.IdCloud = fidelityDto.Id.Value;

                    // Writes the new cloud id back against the local key. A later ExecutePut finds
                    // this id and updates the card instead of posting it again.
                    _tabFidelityTesserePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    // The accrual type and the campaign are sent first because the initiative DTO
                    // must carry both of their cloud ids.
                    long? fidelityTipoMontanteId = PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave.FidelityTipoMontanteDtoSave);
                    long? fidelityCampagnaId = PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);

                    // The campaign id is assigned even when it is null, that is, when the campaign
                    // Codice was empty or the call returned no id. The initiative is then sent
                    // without a campaign.
                    fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = fidelityCampagnaId;
                    // When the accrual type was skipped for an empty Codice or returned no id, the
                    // rest is skipped. The same goes for the initiative id below, so the
                    // initiative and the balance are only reached when each earlier step gave back
                    // an id.
                    if (fidelityTipoMontanteId == null)
                        return true;
                    fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = fidelityTipoMontanteId.Value;

                    long? fidelityIniziativaId = PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);
                    if (fidelityIniziativaId == null)
                        return true;

                    // The balance is tied to the new card id and the initiative id.
                    // PortingFidelityMontante also uses this pair to find an existing balance.
                    fidelityPortingSave.FidelityMontanteDtoSave.FidelityId = fidelityDto.Id.Value;
                    fidelityPortingSave.FidelityMontanteDtoSave.FidelityIniziativaId = fidelityIniziativaId.Value;

                    PortingFidelityMontante(dueKeyWrapper, fidelityPortingSave?.FidelityMontanteDtoSave);

                }
            }

            return true;
        }

        /// <summary>
        /// Updates a card already known in the cloud. If no cloud id is stored for the key, it
        /// posts the card instead. After the card update, it re-runs the same related-record chain
        /// as ExecutePost.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Controllo se è presente già su cloud
            long? idCloud = _tabFidelityTesserePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
                return ExecutePost(dueKeyWrapper);

            RestRequest restRequestGet = new RestRequest($"/api/Fidelities/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // Reads the current cloud copy of the card. The result is passed on unchecked, so
            // FromDbToDtoUpdateAlternative receives whatever SendRequest returned, null included.
            FidelityDto fidelityDto = SendRequest<FidelityDto>(restRequestGet, dueKeyWrapper);

            // Però va ricalcolata per emulare un update. Da notare anche i dati dto.
            FidelityPortingSave fidelityPortingSave = _tabFidelityTesserePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new FidelityPorting()
            {
                FidelityDto = fidelityDto
            });

            RestRequest restRequest = new RestRequest($"/api/Fidelities", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // The cloud id travels as an "id" query parameter on /api/Fidelities. The
            // related-record PUTs below put their ids in the path instead.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddJsonBody(fidelityPortingSave?.FidelityDtoSave);

            // The response of the card update is discarded. The related records are sent whether
            // or not this call gave back a DTO.
            SendRequest<FidelityDto>(restRequest, dueKeyWrapper);


            long? fidelityTipoMontanteId = PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave.FidelityTipoMontanteDtoSave);
            long? fidelityCampagnaId = PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);

            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = fidelityCampagnaId;
            if (fidelityTipoMontanteId == null)
                return true;
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = fidelityTipoMontanteId.Value;

            long? fidelityIniziativaId = PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);
            if (fidelityIniziativaId == null)
                return true;

            // The balance uses the locally stored cloud id, because the update response was not
            // kept.
            fidelityPortingSave.FidelityMontanteDtoSave.FidelityId = idCloud.Value;
            fidelityPortingSave.FidelityMontanteDtoSave.FidelityIniziativaId = fidelityIniziativaId.Value;

            PortingFidelityMontante(dueKeyWrapper, fidelityPortingSave?.FidelityMontanteDtoSave);

            return true;
        }

        /// <summary>
        /// Deletes the card in the cloud by its link key. Only the card is deleted here; the
        /// accrual type, campaign, initiative and balance get no request.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Ammetto solo chiave singola.
            int id = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest($"/api/Fidelities", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // string.Format inserts the row id into the ChiaveRaccordo pattern. The cloud side
            // then finds the card by that link key, not by its cloud id.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabFidelityTesserePortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Upserts an accrual type matched by its Codice and returns its cloud id. It returns null
        /// without any request when the DTO or its Codice is null or empty, or when the save call
        /// gives no DTO.
        /// </summary>
        public long? PortingFidelityTipoMontante(DueKeyWrapper dueKeyWrapper, FidelityTipoMontanteDtoSave fidelityTipoMontanteDtoSave)
        {
            if (string.IsNullOrEmpty(fidelityTipoMontanteDtoSave?.Codice))
                return null;

            RestRequest restRequest = new RestRequest($"/api/FidelitiesTipiMontanti", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // For a Codice of ABC, the filter reads Codice EqualTo ('ABC').
            restRequest.AddOrUpdateParameter("$filter", $"Codice EqualTo ('{fidelityTipoMontanteDtoSave.Codice}')", ParameterType.QueryString);
            // With one item per page and page 1, only the first match counts. If several records
            // share a Codice, only the first one returned is updated.
            restRequest.AddOrUpdateParameter("$pagesize", 1.ToString(), ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", 1.ToString(), ParameterType.QueryString);

            FidelityTipoMontanteDto fidelityTipoMontanteDto = SendRequestForQueryResult<FidelityTipoMontanteDto>(restRequest)?.Items?.FirstOrDefault();

            // A match means the record already exists, so its id goes in the PUT path and the
            // local DTO replaces its data.
            if (fidelityTipoMontanteDto != null)
            {
                restRequest = new RestRequest($"/api/FidelitiesTipiMontanti/{fidelityTipoMontanteDto.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityTipoMontanteDtoSave);

                // Returns the id from the save response, not the id found by the lookup. A null
                // response therefore yields null, which stops the chain in the callers.
                return SendRequest<FidelityTipoMontanteDto>(restRequest, dueKeyWrapper)?.Id;
            }
            else
            {
                // No match, so a new accrual type is created. Its id comes from the POST response.
                restRequest = new RestRequest($"/api/FidelitiesTipiMontanti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityTipoMontanteDtoSave);

                return SendRequest<FidelityTipoMontanteDto>(restRequest, dueKeyWrapper)?.Id;
            }
        }

        /// <summary>
        /// Works like PortingFidelityTipoMontante against /api/FidelitiesCampagne: lookup by
        /// Codice, then PUT or POST. It returns null for an empty Codice, which leaves the
        /// initiative without a campaign.
        /// </summary>
        public long? PortingFidelityCampagna(DueKeyWrapper dueKeyWrapper, FidelityCampagnaDtoSave fidelityCampagnaDtoSave)
        {
            if (string.IsNullOrEmpty(fidelityCampagnaDtoSave?.Codice))
                return null;

            RestRequest restRequest = new RestRequest($"/api/FidelitiesCampagne", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            restRequest.AddOrUpdateParameter("$filter", $"Codice EqualTo ('{fidelityCampagnaDtoSave.Codice}')", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$pagesize", 1.ToString(),ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", 1.ToString(), ParameterType.QueryString);

            FidelityCampagnaDto fidelityCampagnaDto = SendRequestForQueryResult<FidelityCampagnaDto>(restRequest)?.Items?.FirstOrDefault();

            if (fidelityCampagnaDto != null)
            {
                restRequest = new RestRequest($"/api/FidelitiesCampagne/{fidelityCampagnaDto.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityCampagnaDtoSave);

                return SendRequest<FidelityCampagnaDto>(restRequest, dueKeyWrapper)?.Id;
            }
            else
            {
                restRequest = new RestRequest($"/api/FidelitiesCampagne", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityCampagnaDtoSave);

                return SendRequest<FidelityCampagnaDto>(restRequest, dueKeyWrapper)?.Id;
            }
        }

        /// <summary>
        /// Works like PortingFidelityTipoMontante against /api/FidelitiesIniziative. A null result
        /// makes the callers skip the balance.
        /// </summary>
        public long? PortingFidelityIniziativa(DueKeyWrapper dueKeyWrapper, FidelityIniziativaDtoSave fidelityIniziativaDtoSave)
        {
            if (string.IsNullOrEmpty(fidelityIniziativaDtoSave?.Codice))
                return null;

            RestRequest restRequest = new RestRequest($"/api/FidelitiesIniziative", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            restRequest.AddOrUpdateParameter("$filter", $"Codice EqualTo ('{fidelityIniziativaDtoSave.Codice}')", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$pagesize", 1.ToString(), ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", 1.ToString(), ParameterType.QueryString);

            FidelityIniziativaDto fidelityIniziativaDto = SendRequestForQueryResult<FidelityIniziativaDto>(restRequest)?.Items?.FirstOrDefault();

            if (fidelityIniziativaDto != null)
            {
                restRequest = new RestRequest($"/api/FidelitiesIniziative/{fidelityIniziativaDto.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityIniziativaDtoSave);

                return SendRequest<FidelityIniziativaDto>(restRequest, dueKeyWrapper)?.Id;
            }
            else
            {
                restRequest = new RestRequest($"/api/FidelitiesIniziative", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityIniziativaDtoSave);

                return SendRequest<FidelityIniziativaDto>(restRequest, dueKeyWrapper)?.Id;
            }
        }

        /// <summary>
        /// Upserts a balance matched by its card id and initiative id together, not by a Codice. It
        /// returns the saved balance's id, or null when the DTO is null.
        /// </summary>
        public long? PortingFidelityMontante(DueKeyWrapper dueKeyWrapper, FidelityMontanteDtoSave fidelityMontanteDtoSave)
        {
            // Only a null DTO is rejected here. The callers have already filled both ids used in
            // the filter.
            if (fidelityMontanteDtoSave == null)
                return null;

            RestRequest restRequest = new RestRequest($"/api/FidelitiesMontanti", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // For card 42 and initiative 7, the filter reads FidelityId EqualTo ('42') And
            // FidelityIniziativaId EqualTo ('7'). So each card has at most one balance per
            // initiative that this code updates.
            restRequest.AddOrUpdateParameter("$filter", $"FidelityId EqualTo ('{fidelityMontanteDtoSave.FidelityId}') And FidelityIniziativaId EqualTo ('{fidelityMontanteDtoSave.FidelityIniziativaId}')", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$pagesize", 1.ToString(), ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", 1.ToString(), ParameterType.QueryString);

            FidelityMontanteDto fidelityMontanteDto = SendRequestForQueryResult<FidelityMontanteDto>(restRequest)?.Items?.FirstOrDefault();

            if (fidelityMontanteDto != null)
            {
                restRequest = new RestRequest($"/api/FidelitiesMontanti/{fidelityMontanteDto.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityMontanteDtoSave);

                return SendRequest<FidelityMontanteDto>(restRequest, dueKeyWrapper)?.Id;
            }
            else
            {
                restRequest = new RestRequest($"/api/FidelitiesMontanti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };

                restRequest.AddJsonBody(fidelityMontanteDtoSave);

                return SendRequest<FidelityMontanteDto>(restRequest, dueKeyWrapper)?.Id;
            }
        }

        /// <summary>
        /// Sends a single card on request, by reading its current row from tabFidelity_Tessere with
        /// a filter on the ID. It returns true even when no row matches.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            // Ammetto solo chiave singola.
            int id = dueKeyWrapper.IntKeys[0];

            // Query per ottenere il tutto.
            List<TabFidelityTessereChangeTracking> tabFidelityTessereChangedChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabFidelityTessereChangeTracking>("tabFidelity_Tessere",
                                                                                         $"ID = {id}");
            // When the query finds no row, nothing is sent.
            if(tabFidelityTessereChangedChangeTracking != null && tabFidelityTessereChangedChangeTracking.Any())
            {
                TabFidelityTessereChangeTracking tabFidelityTessereChangeTracking = tabFidelityTessereChangedChangeTracking.FirstOrDefault();

                // A new key wrapper is built from the row's ID, and it carries over the caller's
                // CloudPortingType. The row is passed as the change record, so its own change
                // operation applies.
                ExecuteAction("tabFidelity_Tessere", tabFidelityTessereChangeTracking, new DueKeyWrapper() { IntKeys = new int[] { tabFidelityTessereChangeTracking.ID }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            return true;
        }
    }
}
