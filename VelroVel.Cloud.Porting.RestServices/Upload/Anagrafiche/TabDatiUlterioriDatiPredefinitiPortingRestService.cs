/*
 * Synchronizes rows of a local DUE table with the /api/DatiUlterioriValoriPredefiniti REST
 * endpoint, one record per key. ExecutePorting collects keys in one of two ways: from
 * change-tracked rows, or, for AllTables, from every id returned by the configured query. It hands
 * each key to the inherited ExecuteAction. ExecutePost and ExecutePut build the save DTO through
 * the porting service and skip records that carry no value; after a POST, the returned cloud id is
 * stored locally. ExecutePut first resolves the cloud id, from the local store or else online by
 * ChiaveRaccordo, and falls back to a POST when neither exists. ExecuteDelete addresses the remote
 * record only by ChiaveRaccordo.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValorePredefinito;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabDatiUlterioriDatiPredefinitiPortingRestService : PortingUploadRestService
    {

        /// <summary>
        /// Shared by the POST, PUT and DELETE paths; the AllTables branch of ExecutePorting builds
        /// its own separate instance instead.
        /// </summary>
        private readonly TabDatiUlterioriDatiPredefinitiPortingService _tabDatiUlterioriDatiPredefinitiPortingService;

        public TabDatiUlterioriDatiPredefinitiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabDatiUlterioriDatiPredefinitiPortingService = new TabDatiUlterioriDatiPredefinitiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change-tracked row becomes a wrapper with its id as the only int key,
                    // and the row count is published through ChangeTrackingTotaleModificheEntita
                    // before processing starts.
                    var dbResult = ChangeTrackingPortingService.GetChangededTable<TabDatiUlterioriDatiPredefinitiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = dbResult.Count;
                    foreach (TabDatiUlterioriDatiPredefinitiChangeTracking item in dbResult)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new[] { item.id } });
                    }

                    // Only this branch returns data; AllTables, and any porting type without a
                    // case, end up returning null.
                    return dbResult;
                case CloudPortingType.AllTables:
                    var tabDatiUlterioriDatiPredefinitiPortingService = new TabDatiUlterioriDatiPredefinitiPortingService(_optionManagerIdentifier);
                    // The id query comes from the AllTables_PortingTables entry whose TabellaDUE
                    // matches; a null anywhere in the ?. chain short-circuits the rest and yields
                    // a null query.
                    var tableDue = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (DueKeyWrapper item in tabDatiUlterioriDatiPredefinitiPortingService.GetAllId(tableDue))
                    {
                        // No change-tracking record exists in this mode, so each id is paired with
                        // a bare BaseChangeTracking tagged as an update ("U").
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            DatoUlterioreValorePredefinitoDtoSave body = _tabDatiUlterioriDatiPredefinitiPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // A record with blank Descrizione, ValoreBit false and no decimal, long or datetime
            // value is not sent, and false is returned.
            if ((string.IsNullOrWhiteSpace(body?.Descrizione) && body?.ValoreBit == false && body.ValoreDecimal == null && body.ValoreLong == null && body.ValoreDatetime == null) == true)
            {
                return false;
            }

            // Timeout is 120000 ms, which is two minutes; the Newtonsoft serializer is set on the
            // request so that AddJsonBody uses it.
            var client = new RestRequest("/api/DatiUlterioriValoriPredefiniti", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            client.AddJsonBody(body);
            var result = SendRequest<DatoUlterioreValorePredefinitoDto>(client, dueKeyWrapper);
            if (result != null)
            {
                // Persisting the returned Id lets a later ExecutePut find the cloud record without
                // an online lookup; true is returned once the request is sent, whatever the
                // response.
                if (result.Id != null)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabDatiUlterioriDatiPredefinitiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Lookup order is the locally stored cloud id first, then an online search by
            // ChiaveRaccordo formatted with the first int key, then a fresh POST whose result is
            // returned.
            var idCloud = _tabDatiUlterioriDatiPredefinitiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                idCloud = RecuperaIdCloudOnline<DatoUlterioreValorePredefinitoDto>(dueKeyWrapper, "DatiUlterioriValoriPredefiniti", string.Format(_tabDatiUlterioriDatiPredefinitiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                _tabDatiUlterioriDatiPredefinitiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current online record is fetched because FromDbToDtoUpdate builds the update
            // body from it together with the local row.
            var client = new RestRequest($"/api/DatiUlterioriValoriPredefiniti/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            var recordOnline = SendRequest<DatoUlterioreValorePredefinitoDto>(client, dueKeyWrapper);
            DatoUlterioreValorePredefinitoDtoSave body = _tabDatiUlterioriDatiPredefinitiPortingService.FromDbToDtoUpdate(dueKeyWrapper, recordOnline);

            // Same emptiness rule as ExecutePost: no PUT is sent and false is returned.
            if ((string.IsNullOrWhiteSpace(body?.Descrizione) && body?.ValoreBit == false && body.ValoreDecimal == null && body.ValoreLong == null && body.ValoreDatetime == null) == true)
            {
                return false;
            }

            client = new RestRequest("/api/DatiUlterioriValoriPredefiniti", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            // The cloud id travels in the query string as id, not in the path.
            client.AddParameter("id", idCloud, ParameterType.QueryStringWithoutEncode);
            client.AddJsonBody(body);
            SendRequest<DatoUlterioreValorePredefinitoDto>(client, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion is addressed by the ChiaveRaccordo built from the first int key, so it
            // needs no stored cloud id; the response is not read.
            int idTabelleDue = dueKeyWrapper.IntKeys[0];
            var client = new RestRequest("/api/DatiUlterioriValoriPredefiniti", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            client.AddParameter("chiaveRaccordo", string.Format(_tabDatiUlterioriDatiPredefinitiPortingService.ChiaveRaccordo, idTabelleDue), ParameterType.QueryStringWithoutEncode);
            SendRequest(client, dueKeyWrapper);
        }
    }


}
