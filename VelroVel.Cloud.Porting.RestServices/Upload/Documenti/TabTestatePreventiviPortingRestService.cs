/*
 * Pushes local TabTestatePreventivi records to the cloud /api/Preventivi endpoint by insert,
 * update and delete calls, keeping each local record's cloud id in step. ExecutePorting decides
 * which local ids to process, either every id from the configured query or the changed rows, and
 * hands each one to ExecuteAction. ExecutePost and ExecutePut call each other: a post that finds
 * the record already on the cloud stores its id and switches to put, and a put with no stored id
 * falls back to post. ExecuteImportRelatedEntity pushes the linked client and user first, then the
 * header, then its changed detail rows.
 */
using System.Linq;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.Preventivo;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Init;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti;

public class TabTestatePreventiviPortingRestService : PortingUploadRestService
{
    #region Var
    /// <summary>
    /// Reads local records, builds DTOs and reads or writes the stored cloud id for each record.
    /// </summary>
    private readonly TabTestatePreventiviPortingService _tabTestatePreventiviPortingService;
    /// <summary>
    /// Passed to ManageErrorsSezionale together with the record's Bollettario whenever the cloud
    /// returns an error code.
    /// </summary>
    private readonly TabBollettariPortingService _tabBollettariPortingService;
    private readonly TabDettaglioPreventiviPortingService _tabDettaglioPreventiviPortingService;

    #endregion

    #region Costruttore
    public TabTestatePreventiviPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
    {
        // All three services share the option manager given to the base class, so they read the
        // same configuration.
        _tabTestatePreventiviPortingService = new TabTestatePreventiviPortingService(optionManagerIdentifier);
        _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
        _tabDettaglioPreventiviPortingService = new TabDettaglioPreventiviPortingService(optionManagerIdentifier);
    }
    #endregion

    #region OverrideMethods
    /// <summary>
    /// Inserisce il dto su cloud
    /// </summary>
    /// <param name="dueKeyWrapper"></param>
    /// <returns></returns>
    /// <exception cref="FwkException"></exception>
    public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
    {
        //invio i dati solo se il record è attivo
        var recordDto = _tabTestatePreventiviPortingService?.FromDbToDtoInsert(dueKeyWrapper);
        // A null DTO means no record to send. The cloud id is set to -1 so this key is marked as
        // handled rather than left without an id.
        if (recordDto == null)
        {
            WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} {string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestatePreventivi")}");
            _tabTestatePreventiviPortingService?.AggiornaIdCloudDue(new DueKeyWrapper{IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1});
            return false;
        }
        // Every request in this class uses the same JSON settings and a 120000 ms (two minute)
        // timeout.
        var apiResource = new RestRequest("/api/Preventivi", Method.POST)
            {RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default};
        apiResource.AddJsonBody(recordDto);
        var dtoApiResponse = SendRequestForApiResponse<PreventivoDto?>(apiResource, dueKeyWrapper);
        // "IndexUnique" means the cloud already holds this record. The response must then carry
        // the existing id, which is stored so that the put below can address it.
        if (dtoApiResponse.result_code == "IndexUnique")
        {
            //recupero id cloud 
            if (dtoApiResponse?.data?.Id is null)
            {
                // Without the existing id neither an insert nor an update can proceed, so the
                // operation is aborted instead of returning false.
                throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
            }
            // The id must be saved before ExecutePut runs: ExecutePut reads it back and, if it
            // finds none, calls ExecutePost again.
            dueKeyWrapper.IdCloud= dtoApiResponse?.data?.Id;
            _tabTestatePreventiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper); ;
            //eseguo put
            return ExecutePut(dueKeyWrapper);
        }
        else
        {
            // Any other non-empty code is a cloud error. How it is handled depends on the record's
            // Bollettario, so the local record is fetched again.
            if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
            {
                var recordDue = _tabTestatePreventiviPortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, recordDue?.Bollettario, _tabBollettariPortingService);
            }
            else
            {
                // A successful insert returns the new cloud id, which is stored so later changes
                // go through ExecutePut. If no id comes back, nothing is stored and the method
                // still returns true.
                if (dtoApiResponse?.data?.Id is not null)
                {
                    dueKeyWrapper.IdCloud= dtoApiResponse.data.Id;
                    _tabTestatePreventiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
        }

        return true;
    }

    public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
    {
        var idRecordCloud = _tabTestatePreventiviPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
        // No stored cloud id means the record was never inserted, so the update becomes an insert.
        if (idRecordCloud is null)
        {
            return ExecutePost(dueKeyWrapper);
        }
        var recordDto = _tabTestatePreventiviPortingService?.FromDbToDtoUpdate(dueKeyWrapper);
        if (recordDto == null)
        {
            // Unlike ExecutePost, a missing update DTO leaves the stored cloud id untouched.
            WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestatePreventivi"));
            return false;
        }

        // The update targets the record by its cloud id, not by the local key.
        var apiResource = new RestRequest($"/api/Preventivi/{idRecordCloud}", Method.PUT)
            {RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default};

        apiResource.AddJsonBody(recordDto);
        var dtoApiResponse = SendRequestForApiResponse<PreventivoDto?>(apiResource, dueKeyWrapper);
        // The response data is ignored here. Only an error code changes the result.
        if (!string.IsNullOrEmpty(dtoApiResponse?.result_code))
        {
            var tabTestatePreventivi = _tabTestatePreventiviPortingService?.GetRecordDue(dueKeyWrapper);
            return ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, tabTestatePreventivi?.Bollettario, _tabBollettariPortingService);
        }
        return true;
    }

    public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
    {
        // Only the first integer key is used to identify the record.
        var tabellaDue = dueKeyWrapper.IntKeys[0];
        var apiResource = new RestRequest("/api/Preventivi", Method.DELETE)
            {RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default};
        // The record is found on the cloud by a key built from the ChiaveRaccordo format and the
        // local id, so no stored cloud id is needed. No response is examined.
        apiResource.AddParameter("chiaveRaccordo", string.Format(_tabTestatePreventiviPortingService.ChiaveRaccordo, tabellaDue), ParameterType.GetOrPost);
        SendRequest(apiResource, dueKeyWrapper);
    }

    /// <param name="tabellaDue"></param>
    /// <param name="cloudPortingType"></param>
    public override object? ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
    {
        // Only the two change-tracking modes return the list of changes. AllTables and any other
        // mode return null.
        switch (cloudPortingType)
        {
            case CloudPortingType.AllTables:
                //recupero tutti i dati che non sono stati eliminati
                var tabellaDueRefresh = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                var allId = _tabTestatePreventiviPortingService?.GetAllId(tabellaDueRefresh);
                if (allId is not null)
                {
                    foreach (var id in allId)
                    {
                        // Each id is processed as an update. ExecutePut inserts any record that
                        // has no cloud id yet, so this pushes every listed record.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() {SYS_CHANGE_OPERATION = "U"}, id);
                    }
                }
                break;
            case CloudPortingType.ChangeTracking:
            case CloudPortingType.ChangeTrackingDocumenti:
                var result = ChangeTrackingPortingService.GetChangededTable<TabTestatePreventiviChangeTracking>(
                    tabellaDue, cloudPortingType);
                // The total is recorded before processing, so it counts every change returned,
                // whatever each action's outcome.
                ChangeTrackingTotaleModificheEntita = result.Count;
                foreach (var tabTestatePreventiviChangeTracking in result)
                {
                    // Each change is keyed by its idTestata and carries the porting mode through
                    // to the action.
                    ExecuteAction(tabellaDue,
                        tabTestatePreventiviChangeTracking, new DueKeyWrapper{IntKeys = new[]{tabTestatePreventiviChangeTracking.idTestata}, CloudPortingType = cloudPortingType});
                }
                return result;
        }
        return null;
    }
    /// <summary>
    /// Recupera tutte le entità correlate al preventivo e le aggiorna
    /// </summary>
    /// <param name="dueKeyWrapper"></param>
    /// <returns></returns>
    public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
    {
        //recupero l'entità del preventivo
        var recordDue = _tabTestatePreventiviPortingService.GetRecordDue(dueKeyWrapper);
        // With no local record, nothing related is pushed.
        if (recordDue == null)
        {
            return false;
        }

        //recupero e aggiorno l'entità del cliente
        if (recordDue.IdCliente is not null and not 0)
        {
            // The checks skip ids that are null or 0, so only real references are pushed. The
            // client and user are pushed before the header that refers to them.
            TabClientiPortingRestService tabAziendePortingService =
                new TabClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
            tabAziendePortingService.ExecuteImportEntity(new DueKeyWrapper
                {IntKeys = [recordDue.IdCliente.Value], CloudPortingType = dueKeyWrapper.CloudPortingType});
        }
        //recupero e aggiorno l'entità dell'utente
        if (recordDue.IdUtenteCreazione is not null and not 0)
        {
            TabUtentiPortingRestService tabUtentePortingService =
                new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
            tabUtentePortingService.ExecuteImportEntity(new DueKeyWrapper
                {IntKeys = [recordDue.IdUtenteCreazione.Value], CloudPortingType = dueKeyWrapper.CloudPortingType});
        }
        //aggiorno il record del preventivo
        ExecutePut(dueKeyWrapper);
        //cerco tutti gli articoli collegati al preventivo
        {
            var listTabDettaglioPreventiviId = _tabTestatePreventiviPortingService.GetIdTabDettaglioPreventiviFromIdTestata(dueKeyWrapper);
            if (listTabDettaglioPreventiviId != null && listTabDettaglioPreventiviId.Any())
            {
                //Aggiorno le righe modificate dopo l'ultimo export
                var whereClause = string.Join(",", listTabDettaglioPreventiviId);
                var listTabDettaglioPreventiviChangeTracking =
                    ChangeTrackingPortingService.GetChangededTable<TabDettaglioPreventiviChangeTracking>(
                        "tabDettaglioPreventivi",
                        $"IdDettaglio IN ({whereClause})");
                if (listTabDettaglioPreventiviChangeTracking != null &&
                    listTabDettaglioPreventiviChangeTracking.Any())
                {
                    TabDettaglioPreventiviPortingRestService dettaglioPreventiviPortingRestService =
                        new TabDettaglioPreventiviPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    foreach (var preventivoDettaglioChangeTracking in listTabDettaglioPreventiviChangeTracking)
                    {
                        // Each changed detail row goes through the detail service's own
                        // ExecuteAction, keyed by IdDettaglio and keeping the caller's porting
                        // mode.
                        dettaglioPreventiviPortingRestService.ExecuteAction("tabDettaglioPreventivi", preventivoDettaglioChangeTracking, new DueKeyWrapper{IntKeys = new[]{preventivoDettaglioChangeTracking.IdDettaglio}, CloudPortingType = dueKeyWrapper.CloudPortingType});
                    }
                }
            }
        }
        // True is returned once the header record exists, whatever the individual pushes reported.
        return true;
    }

    #endregion

}
