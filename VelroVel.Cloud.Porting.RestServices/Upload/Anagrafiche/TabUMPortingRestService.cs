/*
 * Copies unit-of-measure records from the local table to the cloud REST resource /api/UnitaMisura,
 * using the record's string code as its key. ExecutePorting picks the keys to process, either from
 * change tracking or from a configured query over the whole table, and hands each key to the
 * inherited ExecuteAction. TabUMPortingService turns local rows into DTOs and stores the cloud id
 * that a successful insert returns. An update first looks for the cloud id locally, then searches
 * online by code, and inserts when neither search finds it. A delete identifies the cloud record
 * by a linking key built from the local code.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabUMPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads local rows, builds the save and update DTOs and writes cloud ids back to the local
        /// data; it is built from the same option identifier as the base class.
        /// </summary>
        private readonly TabUMPortingService _umPortingService;

        public TabUMPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(
            inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _umPortingService = new TabUMPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        { 
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The as-cast gives null if the service returns an object of any other type.
            var dtoSave = _umPortingService?.FromDbToDtoInsert(dueKeyWrapper) as UnitaMisuraDtoSave;

            // The timeout is in milliseconds, so 120000 is two minutes; the same settings are
            // repeated for every request in this class.
            var request = new RestRequest("/api/UnitaMisura", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddBody(dtoSave);
            var responseContent = SendRequest<UnitaMisuraDto>(request, dueKeyWrapper);
            // The id is stored only when a response came back and its Id has a value; the wrapper
            // carries it into AggiornaIdCloudDue. The method returns true either way.
            if (responseContent is { Id: not null })
            {
                dueKeyWrapper.IdCloud = responseContent.Id.Value;
                _umPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is resolved in this order: the id stored locally, then an online
            // search, then a fresh insert.
            var id = _umPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (id == null)
            {
                // The search filters on Codice, so the key KG gives the filter Codice EqualTo
                // ('KG').
                id = RecuperaIdCloudOnline<UnitaMisuraDto>(dueKeyWrapper, "UnitaMisura", "", $"Codice EqualTo ('{dueKeyWrapper.StringKey}')");
                if (id == null)
                {          
                    // The code is not in the cloud, so the record is treated as new.
                    return ExecutePost(dueKeyWrapper);
                }

                // Saves the link for this key before the update continues.
                _umPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            
            // Fetches the current cloud record so that FromDbToDtoUpdate can apply the local
            // values on top of it.
            var request = new RestRequest($"/api/UnitaMisura/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var responseContent = SendRequest<UnitaMisuraDto>(request, dueKeyWrapper);
            
            var updateDto = _umPortingService.FromDbToDtoUpdate(dueKeyWrapper, responseContent);
            request = new RestRequest($"/api/UnitaMisura", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The PUT takes the id as a query-string parameter, while the GET put it in the path.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddBody(updateDto);
            SendRequest<UnitaMisuraDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var key = dueKeyWrapper?.StringKey;
            var request = new RestRequest($"/api/UnitaMisura", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The key fills the service's ChiaveRaccordo format string; a null key formats as
            // empty text.
            request.AddParameter("chiaveRaccordo", string.Format(_umPortingService.ChiaveRaccordo, key), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        public override dynamic ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each tracked change carries its code in UM, which becomes the wrapper's
                    // StringKey.
                    var changeList = ChangeTrackingPortingService.GetChangededTable<TabUMChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = changeList.Count;
                    foreach (var change in changeList)
                    {
                        ExecuteAction(tabellaDue, change, new DueKeyWrapper()
                        {
                            StringKey = change.UM
                        });
                    }

                    // Only change-tracking mode returns its list; the other modes return null.
                    return changeList;
                case CloudPortingType.AllTables:
                    var portingService = new TabUMPortingService(_optionManagerIdentifier);
                    // The query comes from the configured porting table whose TabellaDUE matches;
                    // if no entry matches, GetAllId receives null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    foreach (var key in portingService.GetAllId(query))
                    {
                        // Each key is paired with a synthetic change record whose operation is
                        // "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking() {SYS_CHANGE_OPERATION = "U"}, key);
                    }
                    break;
            }

            return null;
        }

        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var key = (dueKeyWrapper).StringKey;
            // Single quotes are doubled to escape the key inside the filter, so O'K becomes UM =
            // 'O''K'.
            var changeList = ChangeTrackingPortingService.GetChangededTable<TabUMChangeTracking>("tabUM", $"UM = '{key?.Replace("'", "''")}'");
            if (changeList != null && changeList.Any())
            {
                // Only the first matching change is applied, and it keeps the caller's
                // CloudPortingType.
                var change = changeList.FirstOrDefault();

                ExecuteAction("tabUM", change, new DueKeyWrapper()
                {
                    StringKey = change.UM,
                    CloudPortingType = dueKeyWrapper.CloudPortingType,
                });
            }

            // Returns true even when no change was found.
            return true;
        }
    }
}
