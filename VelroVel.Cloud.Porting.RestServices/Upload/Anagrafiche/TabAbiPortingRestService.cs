/*
 * Uploads the rows of the tabAbi bank table to the cloud /api/BancheAbi endpoint, using the
 * numeric idAbi as the row key. ExecutePorting chooses which rows to send: the changed rows from
 * change tracking, or every id of the table. It passes each row to ExecuteAction in a
 * DueKeyWrapper. ExecutePost, ExecutePut and ExecuteDelete each send a single row.
 * TabAbiPortingService builds their request bodies from the database and stores the cloud id that
 * comes back, so later updates can address the cloud record directly.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.BancaAbi;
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
    public class TabAbiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the BancaAbi DTOs from tabAbi and reads and saves the cloud id linked to each
        /// row; the post, put and delete methods all use it.
        /// </summary>
        private readonly TabAbiPortingService _tabAbiPortingService;

        public TabAbiPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabAbiPortingService = new TabAbiPortingService(optionManagerIdentifier);
        }

        /// <inheritdoc />
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    // Reads the changed tabAbi rows. The count is stored in
                    // ChangeTrackingTotaleModificheEntita before any row is sent, and the list
                    // itself is returned to the caller.
                    var result = ChangeTrackingPortingService.GetChangededTable<TabAbiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = result.Count;
                    foreach (var entity in result)
                        ExecuteAction(tabellaDue, entity, new DueKeyWrapper() { IntKeys = new[] { entity.idAbi } });

                    return result;

                case CloudPortingType.AllTables:

                    var tabAbiService = new TabAbiPortingService(_optionManagerIdentifier);
                    // The query configured for this table in AllTables_PortingTables is the input
                    // to GetAllId; when TableConfig is missing the value is null.
                    var chiaveUnivoca = _optionManagerIdentifier?.TableConfig?
                        .AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)
                        .Query;
                    foreach (var item in tabAbiService.GetAllId(chiaveUnivoca))
                    {
                        // This path has no real change record, so each id gets a synthetic one
                        // marked as an update ("U").
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, item);
                    }
                    break;
            }

            // Only the change-tracking path returns its rows; the AllTables path ends here with
            // null.
            return null;
        }

        /// <inheritdoc />
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var input = _tabAbiPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // A timeout of 120000 ms is two minutes.
            var request = new RestRequest("/api/BancheAbi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(input);
            var apiResult = SendRequest<BancaAbiDto>(request, dueKeyWrapper);

            // When the response carries an id, it is copied into the wrapper and saved against the
            // tabAbi row, which links the row to its cloud record for later PUTs. The method
            // returns true whether or not an id came back.
            if (apiResult != null)
            {
                if (apiResult.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = apiResult.Id.Value;
                    _tabAbiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <inheritdoc />
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is looked up first in local data and then online by ChiaveRaccordo
            // formatted with idAbi. A row found in neither place is created through ExecutePost
            // instead of being updated.
            var idCloud = _tabAbiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                idCloud = RecuperaIdCloudOnline<BancaAbiDto>(dueKeyWrapper, "BancheAbi",
                    string.Format(_tabAbiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                _tabAbiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud record is fetched so that FromDbToDtoUpdate can combine it with
            // the database values before the PUT.
            var request = new RestRequest($"/api/BancheAbi/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var bancaAbi = SendRequest<BancaAbiDto>(request, dueKeyWrapper);

            BancaAbiDtoSave input = _tabAbiPortingService.FromDbToDtoUpdate(dueKeyWrapper, bancaAbi);

            request = new RestRequest("/api/BancheAbi", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The target id goes in the query string and the data goes in the JSON body.
            request.AddParameter("id", idCloud.Value, ParameterType.QueryString);
            request.AddJsonBody(input);

            SendRequest<BancaAbiDto>(request, dueKeyWrapper);

            return true;
        }

        /// <inheritdoc />
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var rowID = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/BancheAbi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The record is deleted by its ChiaveRaccordo built from idAbi, so no stored cloud id
            // is needed.
            request.AddParameter("chiaveRaccordo", string.Format(_tabAbiPortingService.ChiaveRaccordo, rowID), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        
    }
}
