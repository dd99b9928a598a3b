/*
 * Uploads local registration header rows to the cloud endpoint /api/RegistrazioniTestate.
 * ExecutePorting gathers the rows to send, from change tracking or from every id of a configured
 * query, and feeds each to the base class's ExecuteAction with a key wrapper. The POST, PUT and
 * DELETE overrides build RestSharp requests with JSON bodies. They rely on
 * TabRegistrazioneTestatePortingService for DTO conversion, local-to-cloud id mapping and the
 * ChiaveRaccordo format string. An update whose cloud record cannot be found becomes an insert.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneTestata;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabRegistrazioneTestatePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by all the operations below. The AllTables
        /// branch builds its own separate instance.
        /// </summary>
        private readonly TabRegistrazioneTestatePortingService _tabRegistrazioneTestatePortingService;
        public TabRegistrazioneTestatePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            this._tabRegistrazioneTestatePortingService = new TabRegistrazioneTestatePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // The tracked row's id column becomes the wrapper's only int key.
                // ChangeTrackingTotaleModificheEntita is set to the row count before any row is
                // sent.
                case CloudPortingType.ChangeTracking:
                    var rrr1 = ChangeTrackingPortingService.GetChangededTable<TabRegistrazioneTestateChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    this.ChangeTrackingTotaleModificheEntita = rrr1.Count;
                    foreach (var item in rrr1)
                    {
                        this.ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.id } });

                    }

                    return rrr1;
                case CloudPortingType.AllTables:

                    var rrr2 = new TabRegistrazioneTestatePortingService(this._optionManagerIdentifier);

                    // Only the first configured entry whose TabellaDUE matches the requested table
                    // name supplies the query.
                    var query = this._optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    var ids = rrr2.GetAllId(query);
                    foreach (var kw in ids)
                    {
                        // Every listed key is sent as an update record with SYS_CHANGE_OPERATION
                        // "U", whatever its current state in the cloud.
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, kw);
                    }
                    break;
            }

            // Null is returned for AllTables and for any porting type not handled above; only
            // ChangeTracking returns its list.
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            // Reading single records back from the cloud is not supported for this table.
            throw new NotSupportedException();
        }

        public override Boolean ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            RegistrazioneTestataDtoSave dtoSave = this._tabRegistrazioneTestatePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/RegistrazioniTestate")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.POST,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // AddJsonBody serializes the DTO as the JSON body of the POST.
            request.AddJsonBody(dtoSave);

            var response = this.SendRequest<RegistrazioneTestataDto>(request, dueKeyWrapper);

            // When the service returns an id, it is copied into the wrapper and saved locally, so
            // later updates find it without an online search.
            if (response != null && response.Id.HasValue)
            {
                dueKeyWrapper.IdCloud = response.Id.Value;
                _tabRegistrazioneTestatePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {

            long? idCloud = _tabRegistrazioneTestatePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // With no local mapping, the cloud is searched by ChiaveRaccordo. For IntKeys {7}, the
            // search key is ChiaveRaccordo with 7 in its {0} placeholder. If nothing matches, the
            // record is created with ExecutePost and that result is returned.
            if (!idCloud.HasValue)
            {
                var linkedIdCloud = this.RecuperaIdCloudOnline<RegistrazioneTestataDto>(dueKeyWrapper, "RegistrazioniTestate", string.Format(this._tabRegistrazioneTestatePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (linkedIdCloud.HasValue)
                {
                    idCloud = linkedIdCloud.Value;
                    _tabRegistrazioneTestatePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
                else
                {
                    return this.ExecutePost(dueKeyWrapper);
                }
            }

            // Fetching the existing record first lets FromDbToDtoUpdate start from the cloud's
            // current values rather than build a DTO from scratch.
            var request = new RestRequest($"/api/RegistrazioniTestate/{idCloud}")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.GET,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoRegistrazioneTestata = this.SendRequest<RegistrazioneTestataDto>(request, dueKeyWrapper);

            var dtoSave = this._tabRegistrazioneTestatePortingService.FromDbToDtoUpdate(dueKeyWrapper, dtoRegistrazioneTestata);

            request = new RestRequest("/api/RegistrazioniTestate")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.PUT,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // idCloud is sent as the "id" query string parameter of the PUT, while the body holds
            // the merged DTO.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(dtoSave);

            this.SendRequest<RegistrazioneTestataDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion targets the cloud record by ChiaveRaccordo, so it works even when no cloud
            // id was ever stored locally.
            int? id = dueKeyWrapper?.IntKeys[0];

            var request = new RestRequest("/api/RegistrazioniTestate")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.DELETE,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("chiaveRaccordo", string.Format(this._tabRegistrazioneTestatePortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            this.SendRequest(request, dueKeyWrapper);
        }


    }
}
