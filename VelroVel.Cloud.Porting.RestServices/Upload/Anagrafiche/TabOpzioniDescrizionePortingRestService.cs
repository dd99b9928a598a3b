/*
 * Sends option-description records from the local DUE database to the cloud REST API at
 * /api/TabOpzioniDescrizioni. ExecutePorting picks the keys to transfer: either the rows reported
 * by change tracking or every id returned by a configured query. It hands each key to the base
 * class's ExecuteAction. The POST, PUT and DELETE overrides build the JSON requests. The local
 * porting service supplies the DTOs, the link key format and the stored cloud id, which POST and
 * PUT keep in sync after the server answers.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Due.TabOpzioniDescrizione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;

public class TabOpzioniDescrizionePortingRestService : PortingUploadRestService
{
    /// <summary>
    /// Local data access for this table; it builds insert and update DTOs, reads and stores the
    /// cloud id, and provides the ChiaveRaccordo format string.
    /// </summary>
    private readonly TabOpzioniDescrizionePortingService _tabOpzioniDescrizionePortingService;

    public TabOpzioniDescrizionePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
        OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
        optionManagerIdentifier)
    {
        _tabOpzioniDescrizionePortingService = new TabOpzioniDescrizionePortingService(optionManagerIdentifier);
    }

    public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
    {
        // Only ChangeTracking and AllTables are handled; any other porting type skips both blocks
        // and returns null.
        switch (cloudPortingType)
        {
            case CloudPortingType.ChangeTracking:
            {
                var changeTrackingList = ChangeTrackingPortingService.GetChangededTable<TabOpzioniDescrizioneChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                // The base-class counter is set before any row is processed, so it holds the total
                // even if processing stops early.
                ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;

                // The option key (ChiaveOpzione) of each changed row becomes the string key that
                // the POST, PUT and DELETE overrides receive.
                foreach (var changeTracking2 in changeTrackingList) ExecuteAction(tabellaDue, changeTracking2, new DueKeyWrapper { StringKey = changeTracking2.ChiaveOpzione});

                return changeTrackingList;
            }

            case CloudPortingType.AllTables:
            {
                var portingService = new TabOpzioniDescrizionePortingService(_optionManagerIdentifier);
                // The null-conditionals make query null when there is no table config or no entry
                // whose TabellaDUE matches; that null is passed on to GetAllId as is.
                var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                var chiaviDaTrasferire = portingService.GetAllId(query);

                // Each id gets a synthetic change record with operation "U", so a full transfer
                // sends every key as if it had been updated.
                foreach (var id in chiaviDaTrasferire) ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U"}, id);

                break;
            }
        }

        return null;
    }

    public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
    {
        var dtoToSave = _tabOpzioniDescrizionePortingService.FromDbToDtoInsert(dueKeyWrapper);

        // Timeout is in milliseconds: 120000 allows each call two minutes.
        var restRequest = new RestRequest("/api/TabOpzioniDescrizioni", Method.POST)
        {
            RequestFormat = DataFormat.Json,
            Timeout = 120000,
            JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
        };

        restRequest.AddJsonBody(dtoToSave);

        var responseEntityDto = SendRequest<TabOpzioniDescrizioneDto>(restRequest, dueKeyWrapper);
        // The returned cloud id is written back locally only when the server sends one, so later
        // PUTs can find the record without an online lookup.
        if (responseEntityDto != null && responseEntityDto.Id.HasValue)
        {
            dueKeyWrapper.IdCloud = responseEntityDto.Id.Value;
            _tabOpzioniDescrizionePortingService.AggiornaIdCloudDue(dueKeyWrapper);
        }

        return true;
    }

    public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
    {
        // The cloud id is resolved in order: local copy first, then a server lookup by link key,
        // and finally a fresh POST when the record does not exist in the cloud.
        long? idCloud = _tabOpzioniDescrizionePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
        if (!idCloud.HasValue)
        {
            idCloud = RecuperaIdCloudOnline<TabOpzioniDescrizioneDto>(dueKeyWrapper, "TabOpzioniDescrizioni", string.Format(_tabOpzioniDescrizionePortingService.ChiaveRaccordo, dueKeyWrapper.StringKey));

            if (!idCloud.HasValue) return ExecutePost(dueKeyWrapper);

            _tabOpzioniDescrizionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
        }

        // The current server copy is read first, so FromDbToDtoUpdate can merge the local values
        // onto it.
        var restRequest = new RestRequest($"/api/TabOpzioniDescrizioni/{idCloud}", Method.GET)
        {
            RequestFormat = DataFormat.Json,
            Timeout = 120000,
            JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
        };

        var dtoFromServer = SendRequest<TabOpzioniDescrizioneDto>(restRequest, dueKeyWrapper);

        var dtoToSave = _tabOpzioniDescrizionePortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoFromServer);

        restRequest = new RestRequest("/api/TabOpzioniDescrizioni", Method.PUT)
        {
            RequestFormat = DataFormat.Json,
            Timeout = 120000,
            JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
        };

        // The target record is chosen by the id query parameter, not by a path segment.
        restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
        restRequest.AddJsonBody(dtoToSave);

        var responseEntityDto = SendRequest<TabOpzioniDescrizioneDto>(restRequest, dueKeyWrapper);

        return true;
    }

    public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
    {
        var chiaveOpzione = dueKeyWrapper.StringKey;

        var restRequest = new RestRequest("/api/TabOpzioniDescrizioni", Method.DELETE)
        {
            RequestFormat = DataFormat.Json,
            Timeout = 120000,
            JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
        };

        // Deletion finds the cloud record by link key, with the option key filled into the
        // {0}-style placeholder of ChiaveRaccordo, so no stored cloud id is needed.
        restRequest.AddParameter("chiaveRaccordo", string.Format(_tabOpzioniDescrizionePortingService.ChiaveRaccordo, chiaveOpzione), ParameterType.QueryString);

        SendRequest(restRequest, dueKeyWrapper);
    }
}
