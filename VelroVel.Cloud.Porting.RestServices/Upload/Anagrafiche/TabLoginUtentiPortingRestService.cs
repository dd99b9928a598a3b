/*
 * Pushes login-user rows to the cloud "LoginUtentiDue" endpoint, using the same request pattern as
 * the settings service. ExecutePorting takes either the change-tracked rows, keyed by id, or every
 * id that a configured query returns, and hands each to the inherited ExecuteAction. For the full
 * pass it marks every row as an update. ExecutePut resolves the cloud id first from local storage
 * and then online by chiaveRaccordo. When neither finds one, it falls back to ExecutePost.
 * Otherwise it reads the record, merges the local data into it and PUTs it back with the id as a
 * query parameter.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.LoginUtenteDue;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabLoginUtentiPortingRestService : PortingUploadRestService
    {
        #region Services
        /// <summary>
        /// Supplies the DTO conversions, the id lookups, the ChiaveRaccordo pattern and the
        /// write-back of cloud ids for every action in this class.
        /// </summary>
        private readonly TabLoginUtentiPortingService _tabLoginUtentiPortingService;
        #endregion

        #region Constructor
        public TabLoginUtentiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabLoginUtentiPortingService = new TabLoginUtentiPortingService(optionManagerIdentifier);
        }
        #endregion

        #region Rest action
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabLoginUtentiChangeTracking> listChangeTracking
                        = ChangeTrackingPortingService.GetChangededTable<TabLoginUtentiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    ChangeTrackingTotaleModificheEntita = listChangeTracking.LongCount();
                    foreach (var changeTracking in listChangeTracking)
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper { IntKeys = new int[] { changeTracking.id } });
                    return listChangeTracking;
                case CloudPortingType.AllTables:
                    // This branch uses a new service instance built from the same options, not the
                    // field.
                    var tabLoginUtentiPortingService = new TabLoginUtentiPortingService(_optionManagerIdentifier);
                    // The query is the Query of the AllTables_PortingTables entry whose TabellaDUE
                    // equals tabellaDue; that entry must exist, because .Query is read directly
                    // from the FirstOrDefault result.
                    var sql = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var dueKeyWrappers = tabLoginUtentiPortingService.GetAllId(sql);
                    foreach (var dueKeyWrapper in dueKeyWrappers)
                    {
                        // Each id gets a synthetic change row with SYS_CHANGE_OPERATION "U", the
                        // change-tracking code for an update, so every row goes to ExecuteAction
                        // as an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                    }
                    break;
            }
            // The AllTables branch breaks out to this line, so only the ChangeTracking branch
            // returns its list.
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            LoginUtenteDueDtoSave loginUtenteDueDtoSave = _tabLoginUtentiPortingService.FromDbToDtoInsert(dueKeyWrapper, default);


            RestRequest request = new RestRequest("/api/LoginUtentiDue", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(loginUtenteDueDtoSave);

            var loginUtenteDueDto = SendRequest<LoginUtenteDueDto>(request, dueKeyWrapper);

            if (loginUtenteDueDto != null)
            {
                if (loginUtenteDueDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = loginUtenteDueDto.Id.Value;
                    _tabLoginUtentiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabLoginUtentiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // Online lookup on "LoginUtentiDue" by the chiaveRaccordo built from IntKeys[0],
                // with null as the last argument; if it finds nothing, the row is inserted through
                // ExecutePost.
                idCloud = RecuperaIdCloudOnline<LoginUtenteDueDto>(
                    dueKeyWrapper,
                    "LoginUtentiDue",
                    string.Format(_tabLoginUtentiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]),
                    null);
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                    _tabLoginUtentiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // get loginUtenteDue da aggiornare
            RestRequest requestGet = new RestRequest($"/api/LoginUtentiDue/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is fetched and passed, as returned, to FromDbToDtoUpdate as
            // the base for the update.
            var loginUtenteToGet = SendRequest<LoginUtenteDueDto>(requestGet, dueKeyWrapper);

            var loginUtenteToUpdate = _tabLoginUtentiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, loginUtenteToGet);

            // update LoginUtenteDue
            RestRequest requestUpdate = new RestRequest($"/api/LoginUtentiDue", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            // The id is sent as the "id" query parameter, not in the path.
            requestUpdate.AddParameter("id", idCloud, ParameterType.QueryString);
            requestUpdate.AddJsonBody(loginUtenteToUpdate);

            // The response is not used for a write-back, and the method returns true whatever the
            // response is.
            var loginUtenteDueDtoRes = SendRequest<LoginUtenteDueDto>(requestUpdate, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Despite its name, this holds the login-user id taken from IntKeys[0].
            int idImpostazione = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest("/api/LoginUtentiDue", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabLoginUtentiPortingService.ChiaveRaccordo, idImpostazione), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        #endregion
    }
}
