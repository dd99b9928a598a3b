/*
 * Uploads menu category rules to the cloud MenusRistorazioneRegole endpoint. ExecutePorting
 * collects the rows to process, either change-tracking records or every key from the configured
 * table query, and passes each one to ExecuteAction. Every operation reads the same two-int key,
 * with idTestataMenu in IntKeys[0] and idGruppoCategoria in IntKeys[1], and ChiaveRaccordo turns
 * that pair into the link key used for online lookup and delete. A put first resolves the cloud
 * id, then creates the rule or fetches, merges and updates it, and a post saves the returned id
 * locally.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneRegola;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Uploads menu category rules, keyed locally by the pair idTestataMenu + idGruppoCategoria.
    /// </summary>
    public class PIZTabRegoleMenuPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by all operations for DTO mapping, reading
        /// and storing the local cloud id, and supplying the ChiaveRaccordo format.
        /// </summary>
        private readonly PIZTabRegoleMenuPortingService
            _pizTabRegoleMenuPortingService;

        public PIZTabRegoleMenuPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _pizTabRegoleMenuPortingService = new PIZTabRegoleMenuPortingService(optionManagerIdentifier);
        }


        /// <summary>
        /// ChangeTracking returns the processed change rows, while AllTables and any other porting
        /// type return null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackingTable =
                        ChangeTrackingPortingService.GetChangededTable<PIZTabRegoleMenuChangeTracking>(tabellaDue,
                          cloudPortingType);
                    // Count is recorded before processing so progress can be reported against the
                    // full change set.
                    ChangeTrackingTotaleModificheEntita = changeTrackingTable.Count;
                    foreach (var changeRecord in changeTrackingTable)
                    {
                        // The key order here must match ExecutePut and ExecuteDelete, which read
                        // idTestataMenu from index 0 and idGruppoCategoria from index 1.
                        ExecuteAction(tabellaDue, changeRecord, new DueKeyWrapper
                        {
                            IntKeys = new int[] {
                                changeRecord.idTestataMenu, changeRecord.idGruppoCategoria } //chiave multipla
                        } );
                    }

                    return changeTrackingTable;
                case CloudPortingType.AllTables:
                    // This branch builds its own service instance and takes the query configured
                    // for the entry whose TabellaDUE equals tabellaDue.
                    var servizio = new PIZTabRegoleMenuPortingService(_optionManagerIdentifier);
                    var table = _optionManagerIdentifier
                        ?.TableConfig
                        ?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    // Verification marks every row as an update, so rows missing in the cloud are
                    // created through the put path.
                    foreach (var key in servizio.GetAllId(table))
                    {
                        // GetAllId already yields key wrappers, so each one is passed on
                        // unchanged.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, key);

                    }

                    break;
            }

            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true whatever the server answers; only a returned Id changes local state.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Null means the insert mapping has no existing cloud DTO to merge into, so the body
            // comes only from the local row.
            var menuRistorazioneRegolaDtoSave = _pizTabRegoleMenuPortingService.FromDbToDtoInsert(dueKeyWrapper, null);
            var request = new RestRequest("/api/MenusRistorazioneRegole", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(menuRistorazioneRegolaDtoSave);

            var menuRistorazioneRegolaCloud = SendRequest<MenuRistorazioneRegolaDto>(request, dueKeyWrapper);
            // Without a returned Id the local cloud id stays empty, and the next put looks it up
            // online by link key.
            if (menuRistorazioneRegolaCloud != null)
            {
                if (menuRistorazioneRegolaCloud.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = menuRistorazioneRegolaCloud.Id
                        .Value;
                    // Storing the id lets the next put use the local id directly and skip the
                    // online lookup.
                    _pizTabRegoleMenuPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <summary>
        /// The cloud id comes from the local store first, then from an online search. For example,
        /// keys {3, 7} fill the two placeholders of ChiaveRaccordo in that order.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud =
                _pizTabRegoleMenuPortingService
                    .GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // With no locally stored id, the cloud is searched by link key before posting, so a
            // record created earlier but never saved locally is not duplicated.
            if (!idCloud.HasValue)
            {
                idCloud = RecuperaIdCloudOnline<MenuRistorazioneRegolaDto>(dueKeyWrapper, "MenusRistorazioneRegole",
                    string.Format(_pizTabRegoleMenuPortingService.ChiaveRaccordo,
                        dueKeyWrapper.IntKeys[0],
                        dueKeyWrapper.IntKeys[1]));
                // If the rule is not found online either, it was never uploaded, so it is created
                // and the post's result is returned; otherwise AggiornaIdCloudDue is called with
                // the same wrapper before the update continues.
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);
                else
                    _pizTabRegoleMenuPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            }
            // The current cloud record is fetched so the update mapping merges into server state.
            var request = new RestRequest($"/api/MenusRistorazioneRegole/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };

            var menuRistorazioneRegolaDto = SendRequest<MenuRistorazioneRegolaDto>(request, dueKeyWrapper);
            // The update mapping merges the local row into the fetched DTO, and the merged DTO
            // becomes the PUT body.
            var menuRistorazioneRegolaDtoSave = _pizTabRegoleMenuPortingService
                .FromDbToDtoUpdate(dueKeyWrapper, menuRistorazioneRegolaDto);
            request = new RestRequest($"/api/MenusRistorazioneRegole", Method.PUT)
                { RequestFormat = DataFormat.Json, Timeout = 120000 , JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default};
            // This endpoint takes the id as a query parameter, unlike the rider endpoints that put
            // it in the path.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(menuRistorazioneRegolaDtoSave);
            SendRequest<MenuRistorazioneRegolaDto>(request, dueKeyWrapper);
            // Returns true after the PUT without checking its response.
            return true;
        }


        /// <summary>
        /// Deletes by the link key built from both local key parts, so it does not depend on a
        /// locally stored cloud id; IntKeys must hold at least two values.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idTestataMenu = dueKeyWrapper.IntKeys[0];
            var idGruppoCategoria = dueKeyWrapper.IntKeys[1];

            var request = new RestRequest("/api/MenusRistorazioneRegole", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabRegoleMenuPortingService.ChiaveRaccordo, idTestataMenu, idGruppoCategoria), ParameterType.QueryString);

            // The non-generic SendRequest is used because no response body is needed after a
            // delete.
            SendRequest(request, dueKeyWrapper);
        }
    }
}
