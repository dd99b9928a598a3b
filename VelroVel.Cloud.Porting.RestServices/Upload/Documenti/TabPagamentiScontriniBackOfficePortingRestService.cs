/*
 * Sends payment rows from the DUE tables to a cloud REST API, choosing per row between the
 * scontrino endpoint and the preconto endpoint according to IsScontrino on the row's first integer
 * key. One TabPagamentiScontriniBackOfficePortingService instance maps database rows to DTOs and
 * records the cloud id that comes back. POST maps and sends the row, then stores the returned id.
 * PUT looks up the stored id, falls back to POST when there is none, and otherwise fetches the
 * cloud record before mapping and sending the update. ExecutePorting feeds rows into
 * ExecuteAction, either every id listed by a configured query or the rows reported by change
 * tracking.
 */
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base.Rest;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabPagamentiScontriniBackOfficePortingRestService : PortingUploadRestService
    {
        #region [-- FELDS --]

        /// <summary>
        /// Shared by every verb method and built in the constructor from the same
        /// OptionManagerIdentifier that the base class receives.
        /// </summary>
        private readonly TabPagamentiScontriniBackOfficePortingService _tabPagamentiScontriniBackOfficePortingService;

        #endregion [-- FELDS --]

        #region [-- CONSTRUCTORS --]
        public TabPagamentiScontriniBackOfficePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPagamentiScontriniBackOfficePortingService = new TabPagamentiScontriniBackOfficePortingService(optionManagerIdentifier);
        }
        #endregion [-- CONSTRUCTORS --]

        #region [-- METHODS --]

        /// <summary>
        /// Reads are not supported here, so any GET routed to this service throws
        /// NotSupportedException.
        /// </summary>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false only when mapping yields no DTO, the amount is out of range or the
        /// document id is zero. It returns true once the request has been sent, even if the
        /// response is null or has no Id, in which case no cloud id is written back.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {

            // IntKeys must hold at least one element, because its first value both selects the
            // branch and identifies the row.
            if (_tabPagamentiScontriniBackOfficePortingService.IsScontrino(dueKeyWrapper.IntKeys[0]))
            {
                //Eseguo evento di Database PRIMA DI CREARE l'api
                var scontrinoPagamentoDtoSave = _tabPagamentiScontriniBackOfficePortingService?.FromDbToDtoInsert(dueKeyWrapper, null);
                if (scontrinoPagamentoDtoSave == null) return false;

                // The comparison is strict, so 99999999999999 is accepted while 100000000000000 or
                // -100000000000000 is rejected.
                if (scontrinoPagamentoDtoSave.ImportoIncassato > 99999999999999 || scontrinoPagamentoDtoSave.ImportoIncassato < -99999999999999)
                {
                    WriteDoubleLogInfo($"ATTENZIONE: Record scartato perchè l'importo incassato è fuori range. {scontrinoPagamentoDtoSave.ImportoIncassato}");
                    // A new wrapper with the same keys records -1 as the cloud id, so the caller's
                    // dueKeyWrapper keeps its own IdCloud.
                    _tabPagamentiScontriniBackOfficePortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                    return false;
                }

                // Unlike the range case, a zero ScontrinoId is only logged, and no cloud id is
                // recorded for the row.
                if (scontrinoPagamentoDtoSave.ScontrinoId == 0) { WriteDoubleLogInfo("ATTENZIONE: Record scartato per incoerenza dati DUE."); return false; }

                var request = new RestRequest("/api/ScontriniPagamenti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(scontrinoPagamentoDtoSave);
                // The wrapper is passed along with the request, and the typed result is the DTO
                // the API returns for the created record.
                var scontrinoPagamentoDto = SendRequest<ScontrinoPagamentoDto>(request, dueKeyWrapper);
                if (scontrinoPagamentoDto != null)
                {
                    if (scontrinoPagamentoDto.Id.HasValue)
                    {
                        // This changes the caller's wrapper, so after the call it carries the new
                        // cloud id, which AggiornaIdCloudDue then stores for these keys.
                        dueKeyWrapper.IdCloud = scontrinoPagamentoDto.Id.Value;
                        _tabPagamentiScontriniBackOfficePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    }
                }
            }
            else
            {
                //Eseguo evento di Database PRIMA DI CREARE l'api
                var precontoPagamentoDtoSave = _tabPagamentiScontriniBackOfficePortingService?.FromDbToDtoInsertPreconto(dueKeyWrapper, null);
                // The preconto branch mirrors the scontrino branch, with the preconto mapping, the
                // PrecontiPagamenti endpoint and the AggiornaIdCloudDuePreconto write-back.
                if (precontoPagamentoDtoSave == null) return false;

                if (precontoPagamentoDtoSave.ImportoIncassato > 99999999999999 || precontoPagamentoDtoSave.ImportoIncassato < -99999999999999)
                {
                    WriteDoubleLogInfo($"ATTENZIONE: Record scartato perchè l'importo incassato è fuori range. {precontoPagamentoDtoSave.ImportoIncassato}");
                    _tabPagamentiScontriniBackOfficePortingService?.AggiornaIdCloudDuePreconto(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                    return false;
                }

                // A zero PrecontoId is logged and rejected without recording -1, just as in the
                // scontrino branch.
                if (precontoPagamentoDtoSave.PrecontoId == 0) { WriteDoubleLogInfo("ATTENZIONE: Record scartato per incoerenza dati DUE."); return false; }

                var request = new RestRequest("/api/PrecontiPagamenti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(precontoPagamentoDtoSave);
                var precontoPagamentoDto = SendRequest<PrecontoPagamentoDto>(request, dueKeyWrapper);
                if (precontoPagamentoDto != null)
                {
                    if (precontoPagamentoDto.Id.HasValue)
                    {
                        // As with scontrino, the returned id is written into the caller's wrapper
                        // before it is stored.
                        dueKeyWrapper.IdCloud = precontoPagamentoDto.Id.Value;
                        _tabPagamentiScontriniBackOfficePortingService?.AggiornaIdCloudDuePreconto(dueKeyWrapper);
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// When no cloud id is stored, the outcome is ExecutePost's result. Otherwise it returns
        /// false for a missing DTO or an out-of-range amount, and true after the PUT is sent,
        /// whatever the response.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            if (_tabPagamentiScontriniBackOfficePortingService.IsScontrino(dueKeyWrapper.IntKeys[0]))
            {
                // A row that has never been uploaded has no stored id, so an update for it becomes
                // a create through ExecutePost.
                var idRif = _tabPagamentiScontriniBackOfficePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
                if (!idRif.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // Here the id goes into the path. The record fetched for it is passed, together
                // with the wrapper, to FromDbToDtoUpdate.
                var request = new RestRequest($"/api/ScontriniPagamenti/{idRif}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                var scontrinoPagamentoDto = SendRequest<ScontrinoPagamentoDto>(request, dueKeyWrapper);
                var scontrinoPagamentoDtoSave = _tabPagamentiScontriniBackOfficePortingService?.FromDbToDtoUpdate(dueKeyWrapper, scontrinoPagamentoDto);
                // When mapping produces no DTO nothing is sent and the method returns false.
                if (scontrinoPagamentoDtoSave == null) return false;
                // Unlike ExecutePost, an out-of-range amount on update only logs and returns
                // false, and it does not write -1 as the cloud id.
                if (scontrinoPagamentoDtoSave.ImportoIncassato > 99999999999999 || scontrinoPagamentoDtoSave.ImportoIncassato < -99999999999999)
                {
                    WriteDoubleLogInfo($"ATTENZIONE: Record scartato perchè l'importo incassato è fuori range. {scontrinoPagamentoDtoSave.ImportoIncassato}");
                    return false;
                }

                //Eseguo il salvataggio nel db Cloud
                request = new RestRequest("/api/ScontriniPagamenti", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The PUT sends the id as a query-string parameter, whereas the earlier GET put it
                // in the path.
                request.AddParameter("id", idRif, ParameterType.QueryString);
                request.AddJsonBody(scontrinoPagamentoDtoSave);
                // The PUT response is not inspected, and the stored cloud id is not changed by an
                // update.
                SendRequest<ScontrinoPagamentoDto>(request, dueKeyWrapper);
            }
            else
            {
                // Preconto uses its own lookup of the stored id, and the same fallback to
                // ExecutePost when none exists.
                var idRif = _tabPagamentiScontriniBackOfficePortingService?.GetIdCloudFromChiaveTabellaDuePreconto(dueKeyWrapper);
                if (!idRif.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                var request = new RestRequest($"/api/PrecontiPagamenti/{idRif}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // The fetched preconto record is passed into FromDbToDtoUpdatePreconto, just as in
                // the scontrino branch.
                var precontoPagamentoDto = SendRequest<PrecontoPagamentoDto>(request, dueKeyWrapper);
                var precontoPagamentoDtoSave = _tabPagamentiScontriniBackOfficePortingService?.FromDbToDtoUpdatePreconto(dueKeyWrapper, precontoPagamentoDto);
                if (precontoPagamentoDtoSave == null) return false;
                // Same range check as the receipt branch.
                if (precontoPagamentoDtoSave.ImportoIncassato > 99999999999999 || precontoPagamentoDtoSave.ImportoIncassato < -99999999999999)
                {
                    WriteDoubleLogInfo($"ATTENZIONE: Record scartato perchè l'importo incassato è fuori range. {precontoPagamentoDtoSave.ImportoIncassato}");
                    return false;
                }

                //Eseguo il salvataggio nel db Cloud
                request = new RestRequest("/api/PrecontiPagamenti", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The id is again sent in the query string, while the body holds the mapped
                // preconto DTO.
                request.AddParameter("id", idRif, ParameterType.QueryString);
                request.AddJsonBody(precontoPagamentoDtoSave);
                SendRequest<PrecontoPagamentoDto>(request, dueKeyWrapper);
            }
            return true;
        }

        /// <summary>
        /// No IsScontrino check is made here, so every delete sends DELETE requests to both the
        /// ScontriniPagamenti and the PrecontiPagamenti endpoints, matched by chiaveRaccordo rather
        /// than by cloud id.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/ScontriniPagamenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // ChiaveRaccordo is used as a composite format string, with the first integer key
            // substituted for its placeholder to build the value sent.
            request.AddParameter("chiaveRaccordo", string.Format(_tabPagamentiScontriniBackOfficePortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);

            // This reads the same first key again, so both DELETE requests carry the same
            // chiaveRaccordo value.
            var chiaveRaccordoB = dueKeyWrapper.IntKeys[0];
            var requestB = new RestRequest("/api/PrecontiPagamenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            requestB.AddParameter("chiaveRaccordo", string.Format(_tabPagamentiScontriniBackOfficePortingService.ChiaveRaccordo, chiaveRaccordoB), ParameterType.QueryString);
            SendRequest(requestB, dueKeyWrapper);
        }

        /// <summary>
        /// Only the change-tracking types return a value, namely the list of changed rows.
        /// AllTables, like any other porting type, returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    // AllTables builds a fresh service instance for listing ids, rather than using
                    // the field.
                    var duePorting = new TabPagamentiScontriniBackOfficePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables_PortingTables entry whose TabellaDUE
                    // equals tabellaDue.
                    var tabella = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var item in duePorting.GetAllId(tabella))
                    {
                        // Each id is handed to ExecuteAction with a placeholder change-tracking
                        // record whose operation is "U".
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    // The total is stored in ChangeTrackingTotaleModificheEntita before processing
                    // starts, so it counts rows reported, not rows sent successfully.
                    var result = ChangeTrackingPortingService.GetChangededTable<TabPagamentiScontriniBackOfficeChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = result.Count;
                    foreach (var item in result)
                    {

                        // Each changed row is wrapped as a single-key DueKeyWrapper holding its
                        // id, and it carries the current porting type.
                        this.ExecuteAction(tabellaDue, item, new DueKeyWrapper
                        {
                            IntKeys = new[]
                            {
                                item.id
                            },
                            CloudPortingType = cloudPortingType
                        });
                    }
                    return result;
            }
            return null;
        }
        #endregion [-- METHODS --]
    }
}
