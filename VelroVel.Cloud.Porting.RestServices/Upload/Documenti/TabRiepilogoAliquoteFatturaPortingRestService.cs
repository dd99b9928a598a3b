/*
 * Uploads rows of the local tax-rate summary table for invoices to the cloud endpoint
 * /api/FattureCastellettiImposte. ExecutePorting collects the row keys and hands each one to the
 * base class's ExecuteAction. The keys come either from the change-tracking list or, for a full
 * load, from the query configured for the table. Each row is identified by a composite key: the
 * header id in IntKeys[0] plus the VAT code in StringKey. ExecutePost saves the returned cloud id
 * back on the local row through AggiornaIdCloudDue. ExecutePut later reads that id with
 * GetIdCloudFromChiaveTabellaDue, and when none is stored it falls back to ExecutePost.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaCastellettoImposta;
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
    public class TabRiepilogoAliquoteFatturaPortingRestService
        : PortingUploadRestService
    {
        /// <summary>
        /// Reads local rows, maps them to insert or update DTOs, and stores or looks up the cloud
        /// id linked to each composite key.
        /// </summary>
        private readonly TabRiepilogoAliquoteFatturaPortingService _tabRiepilogoAliquoteFatturaPortingService;
        public TabRiepilogoAliquoteFatturaPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabRiepilogoAliquoteFatturaPortingService = new TabRiepilogoAliquoteFatturaPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns the change-tracking list in ChangeTracking mode. After an AllTables run, or for
        /// any other porting type, it returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackingList = ChangeTrackingPortingService
                        .GetChangededTable<TabRiepilogoAliquoteFatturaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // Set before the loop, so the total number of changed entities is known before
                    // any of them is sent.
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;

                    foreach (var changeTrackingEntity in changeTrackingList)
                    {
                        // Builds the composite key from the tracked row. For example, idTestata 15
                        // with CodiceIva "22" gives IntKeys [15] and StringKey "22".
                        ExecuteAction(tabellaDue, changeTrackingEntity, new DueKeyWrapper
                        {
                            IntKeys = new[] { changeTrackingEntity.idTestata },
                            StringKey = changeTrackingEntity.CodiceIva,
                        });
                    }
                    return changeTrackingList;

                case CloudPortingType.AllTables:
                    var instance = new TabRiepilogoAliquoteFatturaPortingService(
                        _optionManagerIdentifier);
                    // Uses the Query of the AllTables entry whose TabellaDUE matches the table
                    // being ported.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (DueKeyWrapper dueKeyWrapper in instance.GetAllId(query))
                    {
                        // The full load has no real change record, so every row is sent with "U",
                        // the update code used by SQL Server change tracking.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, dueKeyWrapper);
                    }

                    break;
            }

            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The second argument is null because there is no existing cloud DTO to merge into on
            // an insert.
            var dtoToPost = _tabRiepilogoAliquoteFatturaPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // No DTO means the local row could not be read. The row is then stamped with IdCloud
            // -1 in place of a real cloud id, and false is returned.
            if (dtoToPost == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + String.Format(
                    FwkUserMessage.PortingRecordNotFound,
                    dueKeyWrapper.IntKeys[0],
                    "TabRiepilogoAliquoteFattura"));
                _tabRiepilogoAliquoteFatturaPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    StringKey = dueKeyWrapper.StringKey,
                    IdCloud = -1
                });
                return false;
            }

            // Timeout is in milliseconds: 120000 ms is two minutes.
            var request = new RestRequest("/api/FattureCastellettiImposte", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            request.AddJsonBody(dtoToPost);

            // Only a response carrying an Id updates the local row. The method returns true even
            // when the response is null or has no Id.
            var response = SendRequest<FatturaCastellettoImpostaDto>(request, dueKeyWrapper);
            if (response != null)
            {
                if (response.Id != null)
                {
                    dueKeyWrapper.IdCloud = response.Id.Value;
                    _tabRiepilogoAliquoteFatturaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabRiepilogoAliquoteFatturaPortingService
                ?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // The row has never been uploaded, so the update is turned into an insert.
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud record is fetched first, so FromDbToDtoUpdate can apply the local
            // values onto it.
            var requestOld = new RestRequest($"/api/FattureCastellettiImposte/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            var dtoOld = SendRequest<FatturaCastellettoImpostaDto>(requestOld, dueKeyWrapper);

            var dtoSave = _tabRiepilogoAliquoteFatturaPortingService?.FromDbToDtoUpdate(
                dueKeyWrapper, dtoOld);

            // Unlike ExecutePost, a missing row here only logs the discard and returns false. The
            // local row is not stamped with -1.
            if (dtoSave == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + String.Format(
                    FwkUserMessage.PortingRecordNotFound,
                    dueKeyWrapper.IntKeys[0],
                    "TabRiepilogoAliquoteFattura"));
                return false;
            }

            var request = new RestRequest("/api/FattureCastellettiImposte", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The cloud id goes in the query string, and the DTO goes in the body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(dtoSave);
            SendRequest<FatturaCastellettoImpostaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var intField = dueKeyWrapper.IntKeys[0];
            var stringField = dueKeyWrapper.StringKey;

            var request = new RestRequest("/api/FattureCastellettiImposte", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // Delete needs no stored cloud id. The record is addressed by the ChiaveRaccordo
            // format string, filled with the header id as argument 0 and the VAT code as argument
            // 1.
            request.AddParameter("chiaveRaccordo", String.Format(_tabRiepilogoAliquoteFatturaPortingService.ChiaveRaccordo, intField, stringField), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
