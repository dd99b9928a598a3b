/*
 * Uploads invoice payment-schedule rows to the cloud endpoint /api/FatturePagamenti, each row
 * keyed by a single integer ID. ExecutePorting gathers keys from change tracking or from the
 * configured full-load query and passes each to the base class's ExecuteAction. ExecutePost stores
 * the returned cloud id on the local row. ExecutePut reads that id back, and falls back to
 * ExecutePost when it is missing. Deletes address the cloud record by a link key built from the
 * local ID.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabScadenzePagamentiPortingRestService
        : PortingUploadRestService
    {
        /// <summary>
        /// Maps local rows to DTOs and reads or writes the cloud id linked to each row's ID.
        /// </summary>
        private readonly TabScadenzePagamentiPortingService _tabScadenzePagamentiPortingService;
        public TabScadenzePagamentiPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabScadenzePagamentiPortingService = new TabScadenzePagamentiPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoToPost = _tabScadenzePagamentiPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // A FatturaId of 0 is reported in the log as a missing invoice header. The row is
            // discarded with false, and no cloud id is stamped on it.
            if (dtoToPost.FatturaId == 0)
            {
                WriteDoubleLogInfo(
                    $"ATTENZIONE: Record scartato per mancanza di TESTATA FATTURA.");
                return false;
            }

            var request = new RestRequest("/api/FatturePagamenti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // AddBody serializes the DTO with the request's JsonSerializer, because RequestFormat
            // is Json.
            request.AddBody(dtoToPost);

            // The cloud id is saved only when the response has one. ExecutePut relies on that
            // saved id to choose an update over an insert.
            var response = SendRequest<FatturaPagamentoDto>(request, dueKeyWrapper);
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _tabScadenzePagamentiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabScadenzePagamentiPortingService
                ?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // No stored cloud id means the row has never been uploaded, so the update is sent as
            // an insert.
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The existing cloud record is loaded first, so FromDbToDtoUpdate can merge the local
            // values onto it.
            var requestOld = new RestRequest($"/api/FatturePagamenti/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            var dtoOld = SendRequest<FatturaPagamentoDto>(requestOld, dueKeyWrapper);

            var dtoSave = _tabScadenzePagamentiPortingService.FromDbToDtoUpdate(
                dueKeyWrapper, dtoOld);

            var request = new RestRequest("/api/FatturePagamenti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The target cloud id is passed as the "id" query parameter, and the merged DTO is
            // passed as the body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(dtoSave);
            SendRequest<FatturaPagamentoDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var intField = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/FatturePagamenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // ChiaveRaccordo is formatted with the local ID as its only argument, so the delete
            // needs no stored cloud id.
            request.AddParameter("chiaveRaccordo", String.Format(_tabScadenzePagamentiPortingService.ChiaveRaccordo, intField), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Returns the change-tracking list for both change-tracking modes. Returns null after a
        /// full load or for any other type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    var instance = new TabScadenzePagamentiPortingService(
                        _optionManagerIdentifier);
                    // Takes the Query of the AllTables entry whose TabellaDUE equals the table
                    // being ported.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (DueKeyWrapper dueKeyWrapper in instance.GetAllId(query))
                    {
                        // Full-load rows carry no change record, so each is sent with "U", the SQL
                        // Server change-tracking code for an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, dueKeyWrapper);
                    }

                    break;

                case CloudPortingType.ChangeTracking:
                // Both change-tracking modes share this path. The mode itself is passed to
                // GetChangededTable and into each key.
                case CloudPortingType.ChangeTrackingDocumenti:
                    var changeTrackingList = ChangeTrackingPortingService
                        .GetChangededTable<TabScadenzePagamentiChangeTracking>(tabellaDue, cloudPortingType);

                    // Records the number of changed entities before any of them is sent.
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;

                    foreach (var changeTrackingEntity in changeTrackingList)
                    {
                        // The key keeps the mode it was read in, along with the row's ID, for the
                        // actions that follow.
                        ExecuteAction(tabellaDue, changeTrackingEntity, new DueKeyWrapper
                        {
                            IntKeys = new[] { changeTrackingEntity.ID },
                            CloudPortingType = cloudPortingType
                        });
                    }

                    return changeTrackingList;
            }

            return null;
        }
    }
}
