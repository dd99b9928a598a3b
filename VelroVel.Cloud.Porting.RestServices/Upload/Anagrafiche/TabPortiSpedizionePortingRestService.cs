/*
 * Uploads records from the local table to the cloud REST API's PortiSpedizioni endpoints.
 * ExecutePorting picks the records to send: either the rows that change tracking reports as
 * changed, or every id returned by a configured query. It passes each record and its key wrapper
 * to the inherited ExecuteAction. ExecutePost, ExecutePut and ExecuteDelete build RestSharp
 * requests, using TabPortiSpedizionePortingService to turn a local row into a DTO and to read or
 * store the cloud id linked to it. A put becomes a post when no cloud id can be found, either
 * stored locally or online.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.PortoSpedizione;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabPortiSpedizionePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Used by the post, put and delete handlers to map rows to DTOs, format the link key and
        /// store cloud ids; it is built from the same option manager that the base class receives.
        /// </summary>
        private readonly TabPortiSpedizionePortingService _tabPortiSpedizionePortingService;

        public TabPortiSpedizionePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _tabPortiSpedizionePortingService = new TabPortiSpedizionePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue,
            Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    // Each changed row becomes one action keyed only by its ID, held as the single
                    // element of IntKeys; the put and delete handlers later read it at index 0.
                    List<TabPortiSpedizioneChangeTracking> dueChangedTableList = ChangeTrackingPortingService
                        .GetChangededTable<TabPortiSpedizioneChangeTracking>(
                            tabellaDue,
                            Core.FwkEnumeratori.CloudPortingType.ChangeTracking);
                    
                    // The total is recorded before any action runs, so it counts the whole change
                    // set rather than only the rows processed so far.
                    ChangeTrackingTotaleModificheEntita = dueChangedTableList.Count;

                    foreach (var itemDb in dueChangedTableList)
                        ExecuteAction(tabellaDue, itemDb,
                            new DueKeyWrapper() {IntKeys = new[] {itemDb.ID}}
                        );
                    return dueChangedTableList;
                
                case Core.FwkEnumeratori.CloudPortingType.AllTables:
                    // A separate service instance, built from the base class's option manager,
                    // lists the ids; the field instance is still the one used by the per-record
                    // handlers.
                    var tabPortiSpedizionePortingServiceAggiorna = new TabPortiSpedizionePortingService(_optionManagerIdentifier);
                    
                    // The id query is taken from the AllTables configuration entry whose
                    // TabellaDUE matches the table name; a null option manager or table config
                    // gives a null query.
                    string agg = _optionManagerIdentifier?.TableConfig
                        ?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    
                    var lokey1 = tabPortiSpedizionePortingServiceAggiorna.GetAllId(agg);
                    // Every id is sent with a change record whose operation is "U", so the whole
                    // table takes the same path as a row reported as updated.
                    foreach (var dueKeyWrapper in lokey1)
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, dueKeyWrapper);
                    // Unlike the change tracking branch, this branch returns nothing, and any
                    // other porting type also ends with null.
                    return null;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {

            // The insert DTO is built only from the local row that the key wrapper identifies,
            // with no cloud DTO to merge.
            PortoSpedizioneDtoSave tPortiSpedizioneDto = _tabPortiSpedizionePortingService.FromDbToDtoInsert(dueKeyWrapper,null);

            RestRequest request = new RestRequest
            (
                "/api/PortiSpedizioni",
                Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(tPortiSpedizioneDto);
            
            PortoSpedizioneDto res = SendRequest<PortoSpedizioneDto>(request, dueKeyWrapper);
            // The cloud id is stored locally only when the response carries one; the method
            // returns true either way.
            if (res != null)
                if (res.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = res.Id.Value;
                    _tabPortiSpedizionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First looks for a cloud id already stored for this local key.
            long? idCloud = _tabPortiSpedizionePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // Without a stored id, the cloud is searched by link key, which is ChiaveRaccordo
                // formatted with the first integer key, so key 42 fills the format's placeholder
                // with 42.
                idCloud = RecuperaIdCloudOnline<PortoSpedizioneDto>(dueKeyWrapper,
                    "PortiSpedizioni",
                    string.Format(_tabPortiSpedizionePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                // A record that the cloud does not know either is created instead of updated.
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                //aggiorno chiave
                _tabPortiSpedizionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }


            // The current cloud record is fetched so the update DTO can be built from it together
            // with the local row.
            RestRequest request = new RestRequest
            (
                $"/api/PortiSpedizioni/{idCloud}",
                Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            PortoSpedizioneDto tPortiSpedizioneDto = SendRequest<PortoSpedizioneDto>(request, dueKeyWrapper);
            PortoSpedizioneDtoSave put = _tabPortiSpedizionePortingService.FromDbToDtoUpdate(dueKeyWrapper, tPortiSpedizioneDto);

            request = new RestRequest
            (
                "/api/PortiSpedizioni",
                Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The target id goes in the query string, while the body carries the DTO.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(put);
            SendRequest<PortoSpedizioneDto>(request, dueKeyWrapper);
            // The PUT response is not checked; success is reported once the request has been sent.
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is read, so a wrapper with an empty IntKeys throws here.
            int intKey = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest
            (
                $"/api/PortiSpedizioni",
                Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud record is addressed by its link key rather than by a cloud id, so no
            // stored id is looked up before deleting.
            request.AddParameter("chiaveRaccordo",
                string.Format(_tabPortiSpedizionePortingService.ChiaveRaccordo, intKey),
                ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
