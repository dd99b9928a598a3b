/*
 * Keeps customer bank records in step with the cloud SoggettiBanche API. ExecutePorting takes keys
 * either from change-tracking rows keyed by idBanca or from the configured all-tables query, and
 * passes each one to ExecuteAction. Before insert or update, the bank's ABI and CAB codes are
 * created locally if missing and pushed through their own rest services, and then the DTO is
 * rebuilt. Update also resolves the cloud id and merges the local row into the record read back
 * from the cloud. Delete addresses the cloud record by its link key instead of by cloud id.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoBanca;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBancheClienti;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;

public class TabBancheClientiPortingRestService : PortingUploadRestService
{
    private readonly TabBancheClientiPortingService _tabBancheClientiPortingService;
    
    /// <summary>
    /// These services create missing ABI and CAB codes locally, before those codes are pushed to
    /// the cloud.
    /// </summary>
    private readonly TabAbiPortingService _tabAbiPortingService;
    private readonly TabCabPortingService _tabCabPortingService;

    public TabBancheClientiPortingRestService(
        InizializzazioneService inizializzazioneServiceInstance,
        OptionManagerIdentifier optionManagerIdentifier)
        : base(inizializzazioneServiceInstance, optionManagerIdentifier)
    {
        _tabBancheClientiPortingService = new TabBancheClientiPortingService(optionManagerIdentifier);
        _tabAbiPortingService = new TabAbiPortingService(optionManagerIdentifier);
        _tabCabPortingService = new TabCabPortingService(optionManagerIdentifier);
    }

    public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
    {
        switch (cloudPortingType)
        {
            case CloudPortingType.ChangeTracking:
                var changectTrackingRecords =
                    ChangeTrackingPortingService.GetChangededTable<TabBancheClientiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                // The count is stored before any row is processed, and the change-tracking rows
                // are returned to the caller.
                ChangeTrackingTotaleModificheEntita = changectTrackingRecords.Count;

                foreach (var changeTrackingRecord in changectTrackingRecords)
                {
                    ExecuteAction(tabellaDue, changeTrackingRecord, new DueKeyWrapper { IntKeys = new[] { changeTrackingRecord.idBanca } });
                }

                return changectTrackingRecords;
            case CloudPortingType.AllTables:
                // A full export uses a new service instance and the query configured for this
                // table name. Every key is sent as update operation "U".
                var tabBancheClientiPortingService = new TabBancheClientiPortingService(_optionManagerIdentifier);
                var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                var tabBancheClientiDueKeys = tabBancheClientiPortingService.GetAllId(query);
                
                foreach (var dueKeyWrapper in tabBancheClientiDueKeys)
                {
                    ExecuteAction(tabellaDue, new BaseChangeTracking {SYS_CHANGE_OPERATION = "U"}, dueKeyWrapper);
                }

                break;
        }

        // Only the change-tracking branch returns records; a full export and any other type return
        // null.
        return null;
    }

    // Metodi get, post, put, delete
    public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
    {
        var soggettoBanca = _tabBancheClientiPortingService.FromDbToDtoInsertAlternative(dueKeyWrapper);

        #region Assegnazione Abi e Cab
        // abi
        if (soggettoBanca.BancaAbiId <= 0)
        {
            // A BancaAbiId of 0 or less means the bank has no cloud ABI yet. If the local IdAbi is
            // also null or non-positive, AddAbiMancante creates it from the Abi code and returns
            // the new id.
            if (soggettoBanca.IdAbi is null or <= 0)
            {
                soggettoBanca.IdAbi = _tabAbiPortingService.AddAbiMancante(soggettoBanca.Abi);
            }

            // The ABI is pushed through its service's update path using this key's porting type.
            // After that, the DTO is rebuilt from the database.
            var tabAbiPortingRestService = new TabAbiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
            tabAbiPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new []{ (int)soggettoBanca.IdAbi }, CloudPortingType = dueKeyWrapper.CloudPortingType });

            soggettoBanca = _tabBancheClientiPortingService.FromDbToDtoInsertAlternative(dueKeyWrapper);
        }

        // Cab
        if (soggettoBanca.SoggettoBancaDtoSave.BancaCabId <= 0)
        {
            // The same steps apply to the CAB, which is created from both the Abi and Cab codes.
            // This runs after the ABI step, so it checks the DTO that the ABI step rebuilt.
            if (soggettoBanca.IdAbiCab is null or <= 0)
            {
                soggettoBanca.IdAbiCab = _tabCabPortingService.AddCabMancante(soggettoBanca.Abi, soggettoBanca.Cab);
            }

            var tabCabPortingRestService = new TabCabPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
            tabCabPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new []{ (int)soggettoBanca.IdAbiCab }, CloudPortingType = dueKeyWrapper.CloudPortingType });

            soggettoBanca = _tabBancheClientiPortingService.FromDbToDtoInsertAlternative(dueKeyWrapper);
        }
        #endregion Assegnazione Abi e Cab
        
        var restRequest =
            new RestRequest("/api/SoggettiBanche", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

        restRequest.AddJsonBody(soggettoBanca.SoggettoBancaDtoSave);
        // If the cloud returns an id, it is copied into the wrapper and saved locally, which links
        // the row for later updates. The method returns true even when no id comes back.
        var insert = SendRequest<SoggettoBancaDto>(restRequest, dueKeyWrapper);
        if (insert != null && insert.Id != null)
        {
            dueKeyWrapper.IdCloud = (long)insert.Id;
            _tabBancheClientiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
        }

        return true;
    }
    
    public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
    {
        // The value returned here is the cloud id, used in the GET path and in the PUT query
        // string.
        var soggettoBanca = _tabBancheClientiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
        
        if (soggettoBanca == null)
        {
            // Without a local link, the cloud is searched by ChiaveRaccordo formatted with the
            // first int key. If nothing is found, the record is created through ExecutePost
            // instead.
            soggettoBanca = RecuperaIdCloudOnline<SoggettoBancaDto>(dueKeyWrapper, "SoggettiBanche", string.Format(_tabBancheClientiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
            if (soggettoBanca == null)
            {
               return  ExecutePost(dueKeyWrapper);
            }

            // The wrapper given to RecuperaIdCloudOnline is passed on here to save the link
            // locally.
            _tabBancheClientiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
        }
        
        var restRequest =
            new RestRequest($"/api/SoggettiBanche/{soggettoBanca}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
        
        // The current cloud record is read first so that FromDbToDtoUpdateAlternative can merge
        // the local row into it.
        var vecchioRecord = SendRequest<SoggettoBancaDto>(restRequest, dueKeyWrapper);
        
        
        var tabellaBancheClientiPortingSave = 
            _tabBancheClientiPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper, new SoggettoBancaPorting { SoggettoBancaDto = vecchioRecord });
        #region Assegnazione Abi e Cab
        // abi
        if (tabellaBancheClientiPortingSave.BancaAbiId <= 0)
        {
            // This is the same ABI step as in ExecutePost. Every rebuild passes the same
            // vecchioRecord, so the merge always starts from the record read above.
            if (tabellaBancheClientiPortingSave.IdAbi is null or <= 0)
            {
                tabellaBancheClientiPortingSave.IdAbi = _tabAbiPortingService.AddAbiMancante(tabellaBancheClientiPortingSave.Abi);
            }

            var tabAbiPortingRestService = new TabAbiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
            tabAbiPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new []{ (int)tabellaBancheClientiPortingSave.IdAbi }, CloudPortingType = dueKeyWrapper.CloudPortingType });

            tabellaBancheClientiPortingSave = 
                _tabBancheClientiPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper, new SoggettoBancaPorting { SoggettoBancaDto = vecchioRecord });
        }

        // Cab
        if (tabellaBancheClientiPortingSave.SoggettoBancaDtoSave.BancaCabId <= 0)
        {
            // The CAB step follows the ABI step, as it does in ExecutePost.
            if (tabellaBancheClientiPortingSave.IdAbiCab is null or <= 0)
            {
                tabellaBancheClientiPortingSave.IdAbiCab = _tabCabPortingService.AddCabMancante(tabellaBancheClientiPortingSave.Abi, tabellaBancheClientiPortingSave.Cab);
            }

            var tabCabPortingRestService = new TabCabPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
            tabCabPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new []{ (int)tabellaBancheClientiPortingSave.IdAbiCab }, CloudPortingType = dueKeyWrapper.CloudPortingType });

            tabellaBancheClientiPortingSave = 
                _tabBancheClientiPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper, new SoggettoBancaPorting { SoggettoBancaDto = vecchioRecord });
        }
        #endregion Assegnazione Abi e Cab
        
            
        restRequest =
            new RestRequest("/api/SoggettiBanche",  Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
        
        // The cloud id is sent as a query parameter and the merged save DTO as the body. The
        // response is not inspected.
        restRequest.AddParameter("id", soggettoBanca, ParameterType.QueryString);
        restRequest.AddJsonBody(tabellaBancheClientiPortingSave.SoggettoBancaDtoSave);

        SendRequest<SoggettoBancaDto>(restRequest, dueKeyWrapper);

        return true;
    }
    
    public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
    {
        // Only the first int key is used. The cloud record is found by the link key built from it,
        // so no local cloud id is needed.
        var idDue = dueKeyWrapper.IntKeys[0];
        
        var restRequest =
            new RestRequest("/api/SoggettiBanche",  Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
        
        restRequest.AddParameter("chiaveRaccordo", string.Format(_tabBancheClientiPortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);
        
        // This call uses the untyped SendRequest overload, so no record is read back.
        SendRequest(restRequest, dueKeyWrapper);
    }
}
