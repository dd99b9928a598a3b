/*
 * Pushes warehouse movement header records from the local database to the cloud REST endpoint
 * /api/MovimentiMagazzino, and writes the remote id it gets back onto the local record.
 * ExecutePorting picks which records to process, either from change tracking or from a configured
 * query over every id, and passes each one to ExecuteAction in the base class. ExecutePost and
 * ExecutePut can call each other. A post that hits a unique-index conflict adopts the existing
 * remote id and continues as a put. A put with no known cloud id, or whose remote record is
 * missing, looks the record up by its link key (ChiaveRaccordo) and otherwise falls back to a
 * post. Both paths handle statement conflicts on the sezionale and destination tables the same
 * way, then refresh the accompanying invoice.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Upload REST service for warehouse movement headers. DTOs are built by the porting services
    /// and sent with RestSharp through the base class's send helpers.
    /// </summary>
    public class TabTestateMagazzinoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds insert and update DTOs from local rows, stores cloud ids, and supplies the
        /// ChiaveRaccordo format string that gets the local id.
        /// </summary>
        private readonly TabTestateMagazzinoPortingService _tabTestateMagazzinoPortingService;
        /// <summary>
        /// Passed to ManageErrorsSezionale so a conflict on the sezionale can be handled through
        /// the movement's bollettario.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;
        /// <summary>
        /// Used only to clear the cloud id of a destination the cloud rejected, so that destination
        /// gets ported again.
        /// </summary>
        private readonly TabDestinazioniPortingService _tabDestinazioniPortingService;

        /// <summary>
        /// All three porting services are built from the same option manager that the base class
        /// receives.
        /// </summary>
        public TabTestateMagazzinoPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _tabTestateMagazzinoPortingService = new TabTestateMagazzinoPortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
            _tabDestinazioniPortingService = new TabDestinazioniPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Creates the remote movement. Returns false only when the local row can't be turned into
        /// a DTO, and throws on unhandled statement conflicts.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null DTO means the local record for IntKeys[0] was not found.
            var movimentoMagazzinoDtoSave = _tabTestateMagazzinoPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            if (movimentoMagazzinoDtoSave == null)
            {
                WriteDoubleLogInfo(string.Concat(FwkUserMessage.PortingModificaScartata, " ",
                    string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0],
                        "TabTestateMagazzino")));
                // Stores -1 as the cloud id so the discarded record is marked rather than left
                // without a value.
                _tabTestateMagazzinoPortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
                    {IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1});
                return false;
            }

            // The POST times out after 120000 ms, which is two minutes.
            var restRequest = new RestRequest("/api/MovimentiMagazzino", Method.POST)
                {RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Rest.NewtonsoftJsonSerializer.Default};
            restRequest.AddJsonBody(movimentoMagazzinoDtoSave);

            var dtoApiResponse = SendRequestForApiResponse<MovimentoMagazzinoDto>(restRequest, dueKeyWrapper);

            // IndexUnique means the movement already exists remotely. The response is expected to
            // carry the existing record's id, which is then adopted.
            if (dtoApiResponse?.result_code == "IndexUnique")
            {
                if (dtoApiResponse?.data?.Id == null)
                {
                    throw new FwkException("IdRecordDuplicatoNonPresente",
                        FwkUserMessage.IdRecordDuplicatoNonPresente);
                }

                // The id is saved locally before ExecutePut runs, so the put finds a cloud id and
                // goes straight to GET and PUT without recursing back into a post.
                dueKeyWrapper.IdCloud = dtoApiResponse?.data?.Id ?? 0;
                _tabTestateMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                // The result of the put is ignored, and the post reports success either way.
                ExecutePut(dueKeyWrapper);

                return true;
            }

            if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
            {
                // A conflict naming dbo.Sezionale is delegated to the base class, and its result
                // becomes the result of this call.
                if (dtoApiResponse.result_code == "StatementConflicted" &&
                    dtoApiResponse.error_message.Contains("\"dbo.Sezionale\""))
                {
                    var tabTestateMagazzino = _tabTestateMagazzinoPortingService?.GetRecordDue(dueKeyWrapper);

                    return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message,
                        tabTestateMagazzino?.Bollettario, _tabBollettariPortingService);
                }

                if (dtoApiResponse.result_code == "StatementConflicted" &&
                    dtoApiResponse.error_message.Contains("\"dbo.Destinazione\""))
                {
                    // A destination conflict clears that destination's cloud id and then throws,
                    // so this movement fails now and can be retried after the destination is
                    // ported again. If DestinazioneId is null or not positive, nothing is thrown
                    // and execution continues below.
                    if (movimentoMagazzinoDtoSave.DestinazioneId != null &&
                        movimentoMagazzinoDtoSave.DestinazioneId > 0)
                    {
                        _tabDestinazioniPortingService.AggiornaIdCloudDueToNull(movimentoMagazzinoDtoSave
                            .DestinazioneId.Value);
                        throw new FwkException(dtoApiResponse.result_code,
                            dtoApiResponse.error_message +
                            " Setto a null l'idcloud della destinazione corrente così viene portata in Zefiro in modo corretto e questo movimento di magazzino dovrebbe entrare in Zefiro senza problem con la destinazione.");
                    }
                }
                else if (dtoApiResponse.result_code == "StatementConflicted")
                {
                    // Any other statement conflict is rethrown with the server's code and message.
                    throw new FwkException(dtoApiResponse.result_code, dtoApiResponse.error_message);
                }
            }

            // Result codes other than those handled above are not treated as errors here; a cloud
            // id is stored only when the response data contains one.
            if (dtoApiResponse != null && dtoApiResponse.data?.Id != null)
            {
                dueKeyWrapper.IdCloud = dtoApiResponse.data.Id ?? 0;
                _tabTestateMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            if (dueKeyWrapper != null)
            {
                // Runs after every non-throwing insert, whether or not a cloud id was stored.
                _tabTestateMagazzinoPortingService.RefreshFatturaAccompagnatoria(dueKeyWrapper.IntKeys[0]);
            }

            return true;
        }


        /// <summary>
        /// Updates the remote movement. It first resolves the cloud id, then reads the remote DTO
        /// and merges the local changes into it.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // No value means no cloud id is stored for this local key.
            var idCloud = _tabTestateMagazzinoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // When the ChiaveRaccordo check is disabled or not configured, a missing cloud id
                // goes straight to a post.
                var syncronismoIdCloud =
                    _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration
                        ?.IsAbilitaCheckChiaveRaccordoMovimentiMagazzino;
                if (syncronismoIdCloud == true)
                {
                    // Searches the cloud by link key. The key's {0} placeholder is filled with the
                    // local id IntKeys[0].
                    idCloud = RecuperaIdCloudOnline<MovimentoMagazzinoDto>(dueKeyWrapper, "MovimentiMagazzino",
                        string.Format(_tabTestateMagazzinoPortingService?.ChiaveRaccordo,
                            dueKeyWrapper.IntKeys[0]));
                    if (!idCloud.HasValue)
                    {
                        //Il documento su cloud non c'è quindi faccio la post
                        return ExecutePost(dueKeyWrapper);
                    }

                    _tabTestateMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
                else
                { 
                    // With no cloud id and no lookup enabled, the record is treated as new.
                    return ExecutePost(dueKeyWrapper);
                }
            }

            // Fetches the current remote record, with a 180000 ms timeout, so FromDbToDtoUpdate
            // can build the update on top of it.
            var restRequest = new RestRequest(string.Format("/api/MovimentiMagazzino/{0}", idCloud), Method.GET) { RequestFormat = DataFormat.Json, Timeout = 180000, JsonSerializer = Rest.NewtonsoftJsonSerializer.Default };
            var movimentoMagazzinoDto = SendRequest<MovimentoMagazzinoDto>(restRequest, dueKeyWrapper);

            var movimentoMagazzinoDtoSave = _tabTestateMagazzinoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, movimentoMagazzinoDto);
            if (movimentoMagazzinoDtoSave == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata +" " +string.Format(FwkUserMessage.PortingRecordNotFound,dueKeyWrapper.IntKeys[0], "TabTestateMagazzino"));
                return false;
            }

            // The PUT uses a longer timeout of 320000 ms.
            restRequest = new RestRequest(string.Format("/api/MovimentiMagazzino/{0}", idCloud), Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 320000, JsonSerializer = Rest.NewtonsoftJsonSerializer.Default };
            restRequest.AddJsonBody(movimentoMagazzinoDtoSave);

            var dtoApiResponse = SendRequestForApiResponse<MovimentoMagazzinoDto>(restRequest, dueKeyWrapper);

            if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
            {
                // The stored cloud id no longer matches a remote record, so the record is found
                // again by link key; that step may end in a post.
                if (dtoApiResponse.result_code == "NotFound")
                {
                    return ExecutePutByChiaveRaccordo(dueKeyWrapper);
                }

                // The conflict handling below is the same as in ExecutePost, so the two should be
                // changed together.
                if (dtoApiResponse.result_code == "StatementConflicted" &&
                    dtoApiResponse.error_message.Contains("\"dbo.Sezionale\""))
                {
                    var tabTestateMagazzino = _tabTestateMagazzinoPortingService?.GetRecordDue(dueKeyWrapper);

                    return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message,
                        tabTestateMagazzino?.Bollettario, _tabBollettariPortingService);
                }

                if (dtoApiResponse.result_code == "StatementConflicted" &&
                    dtoApiResponse.error_message.Contains("\"dbo.Destinazione\""))
                {
                    if (movimentoMagazzinoDtoSave.DestinazioneId != null &&
                        movimentoMagazzinoDtoSave.DestinazioneId > 0)
                    {
                        _tabDestinazioniPortingService.AggiornaIdCloudDueToNull(movimentoMagazzinoDtoSave
                            .DestinazioneId.Value);
                        throw new FwkException(dtoApiResponse.result_code,
                            dtoApiResponse.error_message +
                            " Setto a null l'idcloud della destinazione corrente così viene portata in Zefiro in modo corretto e questo movimento di magazzino dovrebbe entrare in Zefiro senza problem con la destinazione.");
                    }
                }
                else if (dtoApiResponse.result_code == "StatementConflicted")
                {
                    throw new FwkException(dtoApiResponse.result_code, dtoApiResponse.error_message);
                }
            }

            // The invoice is refreshed after any update that didn't throw, including when the
            // result code was not empty.
            if (dueKeyWrapper != null)
            {
                _tabTestateMagazzinoPortingService.RefreshFatturaAccompagnatoria(dueKeyWrapper.IntKeys[0]);
            }

            return true;
        }

        /// <summary>
        /// Recovery used when a put by stored id returns NotFound. It queries by link key, updates
        /// the match it finds, and stores that match's id; if nothing matches, it posts.
        /// </summary>
        private bool ExecutePutByChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            var idDue = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/MovimentiMagazzino", Method.GET)
                { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Rest.NewtonsoftJsonSerializer.Default };
            // OData-style filter on ChiaveRaccordo, limited to one page of one item, so only the
            // first match is used.
            restRequest.AddOrUpdateParameter("$filter",
                "ChiaveRaccordo EqualTo ('" + string.Format(_tabTestateMagazzinoPortingService.ChiaveRaccordo, idDue) + "')",
                ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var movimentoMagazzinoDto =
                SendRequestForQueryResult<MovimentoMagazzinoDto>(restRequest, dueKeyWrapper)?.Items?.FirstOrDefault();
            // No remote match means the record must be created.
            if (movimentoMagazzinoDto == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var movimentoMagazzinoDtoSave =
                _tabTestateMagazzinoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, movimentoMagazzinoDto);
            if (movimentoMagazzinoDtoSave == null)
            {
                WriteDoubleLogInfo(string.Concat(FwkUserMessage.PortingModificaScartata, " ",
                    string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0],
                        "TabTestateMagazzino")));
                return false;
            }

            // The PUT targets the id of the record found by the query, not the stale stored id.
            restRequest = new RestRequest(string.Format("/api/MovimentiMagazzino/{0}", movimentoMagazzinoDto.Id), Method.PUT)
                { RequestFormat = DataFormat.Json, Timeout = 320000, JsonSerializer = Rest.NewtonsoftJsonSerializer.Default };
            restRequest.AddJsonBody(movimentoMagazzinoDtoSave);

            // The new cloud id is stored only when the response contains one; otherwise the method
            // still returns true.
            var response = SendRequest<MovimentoMagazzinoDto>(restRequest, dueKeyWrapper);
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _tabTestateMagazzinoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes by link key rather than by cloud id, so no stored cloud id is needed.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idDue = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/MovimentiMagazzino", Method.DELETE)
                { RequestFormat = DataFormat.Json, Timeout = 240000, JsonSerializer = Rest.NewtonsoftJsonSerializer.Default };
            restRequest.AddParameter("chiaveRaccordo",
                string.Format(_tabTestateMagazzinoPortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);

            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Returns the list of changed rows for ChangeTracking, and null for AllTables or any other
        /// porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change-tracking row carries IdTestata, which becomes the single int key
                    // of its DueKeyWrapper.
                    List<TabTestateMagazzinoChangeTracking> changed =
                        ChangeTrackingPortingService.GetChangededTable<TabTestateMagazzinoChangeTracking>(
                            tabellaDue, CloudPortingType.ChangeTracking);

                    // Records how many entity changes are processed in this run.
                    ChangeTrackingTotaleModificheEntita = changed.Count;

                    foreach (var tab in changed)
                    {
                        ExecuteAction(tabellaDue, tab,
                            new DueKeyWrapper() {IntKeys = new int[] {tab.IdTestata}, CloudPortingType = CloudPortingType.ChangeTracking});
                    }
                    
                    // The caller receives the rows that were processed.
                    return changed;

                case CloudPortingType.AllTables:
                    // A new service instance is created here instead of using the field; both are
                    // built from the same option manager.
                    var tabTestateMagazzinoPortingService = new TabTestateMagazzinoPortingService(_optionManagerIdentifier);

                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the requested table.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var ids = tabTestateMagazzinoPortingService.GetAllId(query);

                    //Forzo la porting per tutte le entità
                    foreach (var id in ids)
                    {
                        // Every id is sent with SYS_CHANGE_OPERATION "U", so each record goes
                        // through the update path, and that path posts any record it can't find
                        // remotely.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
            }

            return null;
        }
    }
}
