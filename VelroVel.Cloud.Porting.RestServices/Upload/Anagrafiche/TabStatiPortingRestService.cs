/*
 * Uploads rows of a local table to the cloud Stati REST resource, keyed by the integer IdStato
 * carried in IntKeys[0]. ExecutePorting passes each tracked change to the base class
 * ExecuteAction. In a full upload it instead passes each id from GetAllId with operation "G".
 * ExecuteGet and ExecuteDelete find the cloud record through a filter on the link key built from
 * the ChiaveRaccordo format. ExecutePost and ExecutePut send DTOs built by TabStatiPortingService,
 * and that service also stores the returned cloud id. ExecutePut trusts only the locally stored id
 * and posts a new record when there is none.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Stato;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabStatiPortingRestService : PortingUploadRestService
    {
        #region variabili

        /// <summary>
        /// A single instance built in the constructor. It supplies DTO conversion, reading and
        /// writing the local cloud id, and the ChiaveRaccordo format used in filters and deletes.
        /// </summary>
        private readonly TabStatiPortingService
            _statoPortingService;

        #endregion

        #region costruttore

        public TabStatiPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) :
            base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            this._statoPortingService = new TabStatiPortingService(optionManagerIdentifier);
        }

        #endregion

        #region metodi porting

        public override object ExecutePorting(
            string tabellaDue,
            CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackings = ChangeTrackingPortingService.GetChangededTable<TabStatiChangeTracking>(
                        tabellaDue, CloudPortingType.ChangeTracking);

                    // Puts the number of tracked changes in the base class property before any of
                    // them is processed.
                    ChangeTrackingTotaleModificheEntita = changeTrackings.Count;

                    foreach (var e in changeTrackings)
                    {
                        // Each change is keyed by a one-element integer array holding IdStato.
                        // Unlike the string-keyed tables, no null-conditional is used on e.
                        this.ExecuteAction(tabellaDue, e, new DueKeyWrapper() { IntKeys = new int[] { e.IdStato } });
                    }

                    return changeTrackings;

                case CloudPortingType.AllTables:
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    foreach (var id in _statoPortingService.GetAllId(query))
                    {
                        // The full upload pairs each id with a change-tracking row made on the
                        // spot whose operation is "G", not the "U" the string-keyed table uses.
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "G" }, id);
                    }

                    break;
            }

            // Only the ChangeTracking branch returns its list. AllTables and any other mode end
            // here with null.
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            var request = new RestRequest("/api/Stati", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The placeholder in the ChiaveRaccordo format is filled with the integer key, and the
            // result is quoted inside ChiaveRaccordo equalto ('...'). AddOrUpdateParameter
            // replaces any $filter already on the request.
            request.AddOrUpdateParameter("$filter",
                $"ChiaveRaccordo equalto ('{string.Format(_statoPortingService.ChiaveRaccordo, dueKeyWrapper?.IntKeys[0])}')",
                ParameterType.QueryString);

            var queryResult = SendRequestForQueryResult<StatoDto>(request, dueKeyWrapper);

            // Only the first returned item is used. With no items, or an item without an id,
            // nothing is stored.
            if (queryResult?.Items?.FirstOrDefault()?.Id != null)
            {
                dueKeyWrapper.IdCloud = queryResult?.Items?.FirstOrDefault()?.Id;
                _statoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
        }

        public override bool ExecutePost(
            DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert DTO from the local row that IntKeys[0] points to.
            var statoDtoSave = _statoPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/Stati", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddBody(statoDtoSave);

            var statoDto = SendRequest<StatoDto>(request, dueKeyWrapper);

            // The returned id is copied onto the wrapper so that AggiornaIdCloudDue can store it
            // against the local row.
            if (statoDto?.Id != null)
            {
                dueKeyWrapper.IdCloud = statoDto?.Id;
                _statoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Returns true whether or not an id came back.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            /* check se riesco a tiare su facendo il post 
             e non faccio il get perchè non saprei che fare poi dopo con le relazioni */
            var id = _statoPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // With no locally stored id the record is posted as new. There is no cloud search by
            // key before falling back.
            if (id == null)
            {
                return this.ExecutePost(dueKeyWrapper);
            }

            // Fetches the current cloud record so FromDbToDtoUpdate can build the update DTO from
            // it together with the local row.
            var request = new RestRequest($"/api/Stati/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var statoDto = this.SendRequest<StatoDto>(request, dueKeyWrapper);

            /* prendo i dati da sistemare */
            var statoDtoSave = _statoPortingService
                .FromDbToDtoUpdate(dueKeyWrapper, statoDto);

            /* update */
            request = new RestRequest($"/api/Stati", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The id goes as a query string parameter, e.g. /api/Stati?id=42, while the path stays
            // /api/Stati.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddBody(statoDtoSave);

            this.SendRequest<StatoDto>(request, dueKeyWrapper);

            // The PUT response is ignored, and the method always reports success here.
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud record is looked up by the link key built from the local integer key.
            var codice = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Stati", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddOrUpdateParameter("$filter",
                $"ChiaveRaccordo equalto ('{string.Format(_statoPortingService.ChiaveRaccordo, codice)}')",
                ParameterType.QueryString);

            // The code is read from the cloud record because the link key is built from Codice; with
            // no matching cloud record there is nothing to delete.
            var statoDto = this.SendRequestForQueryResult<StatoDto>(request, dueKeyWrapper)?.Items?.FirstOrDefault();

            if (statoDto == null)
            {
                return;
            }

            request = new RestRequest($"/api/Stati", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The GET filter above is built from the local integer key, while the DELETE key is
            // built from the cloud record's Codice.
            request.AddParameter("chiaveRaccordo",
                string.Format(_statoPortingService.ChiaveRaccordo, statoDto.Codice),
                ParameterType.QueryString);

            // Sent without a response type, so no result is read back.
            this.SendRequest(request, dueKeyWrapper);
        }

        #endregion
    }
}
