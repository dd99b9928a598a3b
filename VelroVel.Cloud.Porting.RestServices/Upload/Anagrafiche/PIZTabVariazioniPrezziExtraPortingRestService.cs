/*
 * Sends an article's price variations to the cloud price-list change-tracking endpoint.
 * ExecutePorting picks which keys to send, either from change-tracking rows keyed by ID or from
 * every key returned by the configured all-tables query, and passes each one to ExecuteAction.
 * Insert, update and delete all run ExecutePost, which posts the whole PrezziDue collection in a
 * single request.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

// ReSharper disable once CheckNamespace
namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;

public class PIZTabVariazioniPrezziExtraPortingRestService : PortingUploadRestService
{
    /// <summary>
    /// Builds the DTO that ExecutePost sends. It is created once, in the constructor.
    /// </summary>
    private readonly PIZTabVariazioniPrezziExtraPortingService _pizTabVariazioniPrezziExtraPortingService;

    public PIZTabVariazioniPrezziExtraPortingRestService(
        InizializzazioneService inizializzazioneServiceInstance,
        OptionManagerIdentifier optionManagerIdentifier)
        : base(inizializzazioneServiceInstance, optionManagerIdentifier)
    {
        _pizTabVariazioniPrezziExtraPortingService = new PIZTabVariazioniPrezziExtraPortingService(optionManagerIdentifier);
    }
    
    // metodi CRUD principali
    public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
    {
        var articolo = _pizTabVariazioniPrezziExtraPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper, null);
        
        // A price collection that exists but is empty leaves nothing to send, so the record is
        // reported as not processed.
        if (articolo?.PrezziDue != null && !articolo.PrezziDue.Any())
        {
            return false;
        }

        // An id of 0 means no cloud article was resolved. If the discard flag is also set, the row
        // is logged and dropped before any call is made.
        if (articolo.IdCloudArticoloVariazione == 0 && articolo.IsScartaRigaPizTabVariazioniPrezziExtraChangeTracking)
        {
            WriteDoubleLogInfo($"Scarto il record perchè la variazione non esiste.");
            return false;
        }

        // The article id goes in the query string and the prices go in the body. The timeout is in
        // milliseconds, so 120000 allows two minutes.
        var restRequest =
            new RestRequest($"/api/Listini/Inizializza/Prezzi/ChangeTracking?articoloId={articolo?.IdCloudArticoloVariazione}")
            {
                Method = Method.POST,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

        restRequest.AddJsonBody(articolo.PrezziDue);
        // The response is read as a string and then ignored.
        SendSimpleRequest<string>(restRequest);
        return true;
    }

    /// <summary>
    /// An update resends the full price set through the insert path.
    /// </summary>
    public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
    {
        return ExecutePost(dueKeyWrapper);
    }

    public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
    {
        // The boolean result is discarded.
        ExecutePost(dueKeyWrapper);
    }
    // fine CRUD
    
    public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
    {
        switch (cloudPortingType)
        {
            case CloudPortingType.ChangeTracking:
                var changectTrackingRecords =
                    ChangeTrackingPortingService.GetChangededTable<PIZTabVariazioniPrezziExtraChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                // The count is stored before any row is processed, and the rows are returned to
                // the caller.
                ChangeTrackingTotaleModificheEntita = changectTrackingRecords.Count;

                foreach (var changeTrackingRecord in changectTrackingRecords)
                {
                    ExecuteAction(tabellaDue, changeTrackingRecord, new DueKeyWrapper { IntKeys = new[] { changeTrackingRecord.ID } });
                }

                return changectTrackingRecords;
            case CloudPortingType.AllTables:
                var articoloPortingService = new PIZTabVariazioniPrezziExtraPortingService(_optionManagerIdentifier);
                // This query is null when no configured entry matches the table name. Every key is
                // sent as update operation "U".
                var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                var articoloDueKeys = articoloPortingService.GetAllId(query);
                
                foreach (var dueKeyWrapper in articoloDueKeys)
                {
                    ExecuteAction(tabellaDue, new BaseChangeTracking {SYS_CHANGE_OPERATION = "U"}, dueKeyWrapper);
                }

                break;
        }

        // Reached after a full export and for any other porting type.
        return null;
    }
}
