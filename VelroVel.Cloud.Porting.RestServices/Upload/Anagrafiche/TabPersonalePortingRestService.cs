/*
 * Uploads rows of the local TabPersonale table to the cloud as subjects through
 * /api/Soggetti/Clienti, with TabPersonalePortingService mapping each row to a SoggettoDtoSave and
 * storing cloud ids locally. ExecutePorting collects keys from change tracking or from the
 * configured full-table query and passes each one to the base ExecuteAction. After a subject is
 * created or updated, the linked user is pushed again through a TabUtentiPortingRestService
 * whenever the local data yields a user id for the row. A missing local cloud id leads straight to
 * a POST with no online lookup, and the GET and PUT carry the cloud id in the URL path.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RestSharp;
using Newtonsoft.Json;

using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;

using static VelroVel.Cloud.Core.FwkEnumeratori;
namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabPersonalePortingRestService : PortingUploadRestService
    {
        #region Services
        readonly TabPersonalePortingService _tabPersonalePortingService;
        /// <summary>
        /// Second uploader built with the same initialization and options, used only to send the
        /// linked user after a subject is saved.
        /// </summary>
        readonly TabUtentiPortingRestService _tabUtentiPortingRestService;
        #endregion

        #region Const
        public TabPersonalePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPersonalePortingService = new TabPersonalePortingService(optionManagerIdentifier);
            _tabUtentiPortingRestService = new TabUtentiPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }
        #endregion

        #region Main
        /// <summary>
        /// Returns the change-tracking list in ChangeTracking mode and null in every other case.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabPersonaleChangeTracking> changedTables = ChangeTrackingPortingService.GetChangededTable<TabPersonaleChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // Set before the loop, so the full number of pending changes is recorded even
                    // if processing stops partway.
                    ChangeTrackingTotaleModificheEntita = changedTables.Count;
                    foreach (TabPersonaleChangeTracking changedTable in changedTables)
                        ExecuteAction(tabellaDue, changedTable, new DueKeyWrapper { IntKeys = new int[] { changedTable.Id } });

                    return changedTables;
                case CloudPortingType.AllTables:
                    TabPersonalePortingService tabPersonalePortingService = new TabPersonalePortingService(_optionManagerIdentifier);
                    // Null when the table config, its list or a matching entry is missing; that
                    // null is passed to GetAllId as is.
                    string tableConfigQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    List<DueKeyWrapper> keysWrapper = tabPersonalePortingService.GetAllId(tableConfigQuery);
                    foreach (DueKeyWrapper keyWrapper in keysWrapper)
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, keyWrapper);
                    break;
                default:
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
            // The null second argument means there is no remote subject to build on, unlike
            // FromDbToDtoUpdate in ExecutePut.
            SoggettoDtoSave SoggettoDtoSave = _tabPersonalePortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            var requestPost = new RestRequest("/api/Soggetti/Clienti", Method.POST);
            requestPost.RequestFormat = DataFormat.Json;
            // Timeout is in milliseconds, so 120000 gives each request two minutes.
            requestPost.Timeout = 120000;
            requestPost.JsonSerializer = NewtonsoftJsonSerializer.Default;

            // With RequestFormat set to JSON, AddBody serializes through the request's
            // JsonSerializer, here the Newtonsoft one set above.
            requestPost.AddBody(SoggettoDtoSave);
            SoggettoDto createSoggettoDto = SendRequest<SoggettoDto>(requestPost, dueKeyWrapper);
            if (createSoggettoDto != null)
            {
                if (createSoggettoDto.Id != null)
                {
                    // The cloud id is saved locally before the linked user is looked up; when the
                    // server returns no Id, neither step runs and the method still returns true.
                    dueKeyWrapper.IdCloud = createSoggettoDto.Id.Value;
                    _tabPersonalePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                    int? idUtenteDue = _tabPersonalePortingService.GetIdUtenteFromChiaveTabellaDue(dueKeyWrapper);
                    if (idUtenteDue != null)
                        _tabUtentiPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new int[] { idUtenteDue.Value } });

                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _tabPersonalePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // With no locally saved cloud id the subject is created by POST, which also sends the
            // linked user.
            if (idCloud == null)
                return ExecutePost(dueKeyWrapper);

            var requestGetById = new RestRequest($"/api/Soggetti/Clienti/{idCloud}", Method.GET);
            requestGetById.RequestFormat = DataFormat.Json;
            requestGetById.Timeout = 120000;
            requestGetById.JsonSerializer = NewtonsoftJsonSerializer.Default;

            // The existing remote subject is read so that FromDbToDtoUpdate can build the save DTO
            // on top of it.
            SoggettoDto createSoggettoDto = SendRequest<SoggettoDto>(requestGetById, dueKeyWrapper);
            SoggettoDtoSave SoggettoDtoSave = _tabPersonalePortingService?.FromDbToDtoUpdate(dueKeyWrapper, createSoggettoDto);
            var put_request = new RestRequest($"/api/Soggetti/Clienti/{idCloud}", Method.PUT);
            put_request.RequestFormat = DataFormat.Json;
            put_request.Timeout = 120000;
            put_request.JsonSerializer = NewtonsoftJsonSerializer.Default;
            
            put_request.AddBody(SoggettoDtoSave);
            SoggettoDto updatedSoggettoDto = SendRequest<SoggettoDto>(put_request, dueKeyWrapper);
            // The linked user is sent again only when the PUT response carries an Id; a null
            // response skips it.
            if (updatedSoggettoDto?.Id != null)
            {
                int? idUtenteDue = _tabPersonalePortingService.GetIdUtenteFromChiaveTabellaDue(dueKeyWrapper);
                if (idUtenteDue != null)
                    _tabUtentiPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new int[] { idUtenteDue.Value } });
            }
                
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Requires at least one integer key; an empty IntKeys throws here.
            var Intchiave = dueKeyWrapper.IntKeys[0];
            var delete_request = new RestRequest("/api/Soggetti/Clienti", Method.DELETE);
            delete_request.RequestFormat = DataFormat.Json;
            delete_request.Timeout = 120000;
            delete_request.JsonSerializer = NewtonsoftJsonSerializer.Default;

            // The link key is ChiaveRaccordo formatted with the first integer key, so key 42 fills
            // its {0} placeholder; no cloud id lookup is made for deletion.
            delete_request.AddParameter("chiaveRaccordo", String.Format(_tabPersonalePortingService.ChiaveRaccordo, Intchiave), ParameterType.QueryString);
            SendRequest(delete_request, dueKeyWrapper);
        }
        #endregion
    }
}
