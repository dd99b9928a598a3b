/*
 * Uploads the rows of the tabAliquoteIva table to the cloud /api/Imposte endpoint, keyed by the
 * string column Codice. ExecutePorting selects rows from change tracking or from every id of the
 * table and passes each one to ExecuteAction. ExecuteImportEntity does the same for a single
 * Codice. ExecuteGet, ExecutePost and ExecutePut find or create the cloud record and save its id
 * back through TabAliquoteIvaPortingService, while ExecuteDelete addresses the record by
 * ChiaveRaccordo. ExecutePut also clears a stored id whose cloud record no longer comes back and
 * then posts the row again.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Imposta;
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
    public class TabAliquoteIvaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the Imposta DTOs from tabAliquoteIva and reads, saves and clears the cloud id
        /// linked to each row.
        /// </summary>
        private readonly TabAliquoteIvaPortingService _tabAliquoteIvaPortingService;

        public TabAliquoteIvaPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabAliquoteIvaPortingService = new TabAliquoteIvaPortingService(optionManagerIdentifier);
        }

        /// <inheritdoc />
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Changed rows are keyed by Codice as a StringKey. The count is recorded
                    // before sending, and the list is returned to the caller.
                    var result = ChangeTrackingPortingService.GetChangededTable<TabAliquoteIvaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = result.Count;
                    foreach (var entity in result)
                        ExecuteAction(tabellaDue, entity, new DueKeyWrapper() { StringKey = entity.Codice });

                    return result;
                case CloudPortingType.AllTables:

                    var tabAliquoteIvaService = new TabAliquoteIvaPortingService(_optionManagerIdentifier);
                    // The query configured for this table in AllTables_PortingTables feeds
                    // GetAllId; when TableConfig is missing the value is null.
                    var chiaveUnivoca = _optionManagerIdentifier?.TableConfig?
                        .AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)
                        .Query;

                    foreach (var item in tabAliquoteIvaService.GetAllId(chiaveUnivoca))
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, item);

                    break;
            }

            // Only the change-tracking path returns its rows; the AllTables path returns null.
            return null;
        }

        /// <inheritdoc />
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            var request = new RestRequest("/api/Imposte", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // Filters by ChiaveRaccordo built from the trimmed key. For a StringKey of " 22 ", the
            // value inside equalto ('...') is ChiaveRaccordo formatted with "22".
            request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_tabAliquoteIvaPortingService.ChiaveRaccordo, dueKeyWrapper?.StringKey.Trim())}')", ParameterType.QueryString);
            var apiResult = SendRequestForQueryResult<ImpostaDto>(request, dueKeyWrapper);

            // Only the first match is used, and only when it has an id. Otherwise nothing is saved
            // and the row stays unlinked.
            if (apiResult?.Items?.FirstOrDefault()?.Id.HasValue == true)
            {
                dueKeyWrapper.IdCloud = apiResult?.Items?.FirstOrDefault()?.Id.Value;
                _tabAliquoteIvaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
            }
        }

        /// <inheritdoc />
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var input = _tabAliquoteIvaPortingService.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/Imposte", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(input);

            var apiResult = SendRequest<ImpostaDto>(request, dueKeyWrapper);

            // A returned id is copied into the wrapper and saved against the tabAliquoteIva row.
            // The method returns true even when no id came back.
            if (apiResult != null)
            {
                if (apiResult.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = apiResult.Id.Value;
                    _tabAliquoteIvaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <inheritdoc />
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is searched for in order: first the stored id, then an online search on
            // Codice EqualTo the untrimmed key. When both fail, the row is created with
            // ExecutePost.
            var idCloud = _tabAliquoteIvaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                idCloud = RecuperaIdCloudOnline<ImpostaDto>(dueKeyWrapper, "Imposte", "", "Codice EqualTo ('" + dueKeyWrapper.StringKey + "')");
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                _tabAliquoteIvaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var request = new RestRequest($"/api/Imposte/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var imposta = SendRequest<ImpostaDto>(request, dueKeyWrapper);
            // When the GET returns nothing for the stored id, that id is cleared and the row is
            // posted again, so the new cloud id replaces the old one.
            if (imposta == null)
            {
                _tabAliquoteIvaPortingService?.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return ExecutePost(dueKeyWrapper);
            }

            // The fetched cloud record is combined with the database values to build the PUT body.
            var input = _tabAliquoteIvaPortingService.FromDbToDtoUpdate(dueKeyWrapper, imposta);

            request = new RestRequest("/api/Imposte", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The target id goes in the query string and the data goes in the JSON body.
            request.AddParameter("id", idCloud.Value, ParameterType.QueryString);
            request.AddJsonBody(input);

            SendRequest<ImpostaDto>(request, dueKeyWrapper);

            return true;
        }

        /// <inheritdoc />
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var rowID = dueKeyWrapper.StringKey?.Trim();

            var request = new RestRequest("/api/Imposte", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The record is deleted through a ChiaveRaccordo built from the trimmed Codice, so no
            // stored cloud id is needed.
            request.AddParameter("chiaveRaccordo", string.Format(_tabAliquoteIvaPortingService.ChiaveRaccordo, rowID), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Sends a single row again, chosen by its Codice, through ExecuteAction, keeping the
        /// caller's CloudPortingType. When no row matches, nothing is sent; true is returned in
        /// either case.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var rowID = dueKeyWrapper.StringKey;

            // Single quotes in the key are doubled for the SQL filter, so the key A'1 becomes
            // Codice = 'A''1'.
            var result = ChangeTrackingPortingService.GetChangededTable<TabAliquoteIvaChangeTracking>("tabAliquoteIva", $"Codice = '{rowID?.Replace("'", "''")}'");
            if (result != null && result.Any())
            {
                // Only the first matching row is sent, rebuilt with its own Codice as the key.
                var entity = result.FirstOrDefault();
                ExecuteAction("tabAliquoteIva", entity, new DueKeyWrapper() { StringKey = entity.Codice, CloudPortingType = dueKeyWrapper.CloudPortingType});
            }

            return true;
        }
    }
}
