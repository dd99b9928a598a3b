/*
 * Pushes rows of the local activity-sector table to the cloud REST endpoint /api/SettoriAttivita.
 * ExecutePorting picks the rows to send, either from change tracking or by listing every id
 * through a configured query, and passes each one to the base class's ExecuteAction with a key
 * wrapper. The POST, PUT and DELETE overrides build the HTTP requests. The companion
 * TabAttivitaPortingService turns database rows into DTOs and stores the returned cloud id
 * locally. ExecutePut falls back to ExecutePost when no cloud id can be found, either locally or
 * online.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.SettoreAttivita;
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
    public class TabAttivitaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Converts local rows into save DTOs, maps local keys to cloud ids, and holds the
        /// ChiaveRaccordo format string used for online lookups and deletes.
        /// </summary>
        private readonly TabAttivitaPortingService _tabAttivitaPortingService;

        public TabAttivitaPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            this._tabAttivitaPortingService = new TabAttivitaPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // Each changed row is wrapped with its IdAttivita as the only int key. The count
                // is stored before any row is sent, and the list is returned to the caller.
                case CloudPortingType.ChangeTracking:
                    var rrr1 = ChangeTrackingPortingService.GetChangededTable<TabAttivitaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    this.ChangeTrackingTotaleModificheEntita = rrr1.Count;
                    foreach (var item in rrr1)
                    {
                        this.ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.IdAttivita } });

                    }

                    return rrr1;

                // In this mode there is no change tracking data, so every id returned by the
                // table's configured query is sent with a synthetic change record marked "U".
                case CloudPortingType.AllTables:
                    var rrr2 = new TabAttivitaPortingService(this._optionManagerIdentifier);

                    // The query comes from the first AllTables entry whose TabellaDUE equals the
                    // requested table name.
                    var query = this._optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    var ids = rrr2.GetAllId(query);
                    foreach (var kw in ids)
                    {
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, kw);
                    }
                    break;
            }

            // Reached after the AllTables loop and for any porting type not handled above.
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotSupportedException();
        }

        public override Boolean ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The Timeout value is in milliseconds, so each request in this class waits up to two
            // minutes.
            SettoreAttivitaDtoSave dtoSave = this._tabAttivitaPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/SettoriAttivita")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.POST,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddBody(dtoSave);

            var response = this.SendRequest<SettoreAttivitaDto>(request, dueKeyWrapper);

            // The local mapping is recorded only when the response carries an Id, but the method
            // returns true in every case.
            if (response != null && response.Id.HasValue)
            {
                dueKeyWrapper.IdCloud = response.Id.Value;
                _tabAttivitaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {

            // The cloud id is resolved in this order: the local mapping, then an online search by
            // ChiaveRaccordo, then creation through ExecutePost. For IntKeys {42}, the online
            // search uses ChiaveRaccordo with 42 substituted for its {0} placeholder.
            long? idCloud = this._tabAttivitaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                var linkedIdCloud = this.RecuperaIdCloudOnline<SettoreAttivitaDto>(dueKeyWrapper, "SettoriAttivita", string.Format(this._tabAttivitaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (linkedIdCloud.HasValue)
                {
                    idCloud = linkedIdCloud.Value;
                    _tabAttivitaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
                else
                {
                    return this.ExecutePost(dueKeyWrapper);
                }
            }

            // The current cloud record is fetched first, so that FromDbToDtoUpdate can merge local
            // values into it before the PUT.
            var request = new RestRequest($"/api/SettoriAttivita/{idCloud}")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.GET,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoSettoreAttivita = this.SendRequest<SettoreAttivitaDto>(request, dueKeyWrapper);

            var dtoSave = this._tabAttivitaPortingService.FromDbToDtoUpdate(dueKeyWrapper, dtoSettoreAttivita);

            request = new RestRequest("/api/SettoriAttivita")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.PUT,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud id is sent as the "id" query parameter, not in the path as in the GET
            // above.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(dtoSave);

            this.SendRequest<SettoreAttivitaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete identifies the cloud record by a ChiaveRaccordo built from the first int key,
            // so it needs no cloud id lookup.
            int? id = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/SettoriAttivita")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.DELETE,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("chiaveRaccordo", string.Format(this._tabAttivitaPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            this.SendRequest(request, dueKeyWrapper);
        }


    }
}
