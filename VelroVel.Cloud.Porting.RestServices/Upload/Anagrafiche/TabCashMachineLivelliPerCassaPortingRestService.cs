/*
 * Uploads cash-machine level rows, each keyed by a cassa id, a currency string, a decimal
 * denomination and a boolean flag, to the /api/RendirestiLivelli endpoint. ExecutePorting gathers
 * the rows, either from change tracking or from every id the configured query returns, and hands
 * each one to the inherited ExecuteAction. ExecutePost maps the local row to a DTO, posts it and
 * stores any returned cloud id through AggiornaIdCloudDue. ExecutePut looks for the cloud id
 * locally, then online by link key, and falls back to ExecutePost when neither finds it; otherwise
 * it reads the cloud record, merges the local data onto it and sends it back.
 */
using VelroVel.Cloud.Core.Dto.Rendiresto.RendirestoLivello;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System.Linq;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabCashMachineLivelliPerCassaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and used for DTO mapping, cloud-id lookup and storage,
        /// and the ChiaveRaccordo link-key format.
        /// </summary>
        private readonly TabCashMachineLivelliPerCassaPortingService _tabCashMachineLivelliPerCassaPortingService;

        public TabCashMachineLivelliPerCassaPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabCashMachineLivelliPerCassaPortingService = new TabCashMachineLivelliPerCassaPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dto = _tabCashMachineLivelliPerCassaPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest($"/api/RendirestiLivelli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(dto);

            var dtoResult = SendRequest<RendirestoLivelloDto>(request, dueKeyWrapper); //solo per recuperare l'idCloud e fare le deserializzazioni di errore

            // Only a response that carries an Id updates the wrapper and the local mapping. The
            // method returns true whatever the response holds.
            if (dtoResult != null)
            {
                if (dtoResult.Id != null)
                {
                    dueKeyWrapper.IdCloud = dtoResult.Id.Value;
                    _tabCashMachineLivelliPerCassaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The locally stored cloud id is tried first, so the online search only runs for rows
            // never linked.
            var idApi = _tabCashMachineLivelliPerCassaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idApi == null)
            {
                // ChiaveRaccordo is filled with the four keys in this order: IntKeys[0],
                // StringKey, DecimalKey, BoolKey. ExecuteDelete uses the same order, so both build
                // the same link key for one row.
                idApi = RecuperaIdCloudOnline<RendirestoLivelloDto>(dueKeyWrapper, "RendirestiLivelli",
                    string.Format(_tabCashMachineLivelliPerCassaPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], dueKeyWrapper.StringKey, dueKeyWrapper.DecimalKey, dueKeyWrapper.BoolKey));

                // With no cloud record found, the row is created instead, and the POST result
                // becomes this method's result.
                if (idApi == null)
                    return ExecutePost(dueKeyWrapper);
                else
                    _tabCashMachineLivelliPerCassaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            }

            // The current cloud record is fetched so FromDbToDtoUpdate can lay the local values
            // over it rather than building the update from nothing.
            var request = new RestRequest($"/api/RendirestiLivelli/{idApi}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var dtoLivello = SendRequest<RendirestoLivelloDto>(request, dueKeyWrapper);

            var dto = _tabCashMachineLivelliPerCassaPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoLivello);

            // Despite its name, dtoResult holds the PUT request, not a response.
            var dtoResult = new RestRequest($"/api/RendirestiLivelli/{idApi}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            dtoResult.AddJsonBody(dto);
            // The PUT response is not read, so no cloud id is stored on this path.
            SendRequest<RendirestoLivelloDto>(dtoResult, dueKeyWrapper); 

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Deletion targets the link key built from the row's keys, passed as a query-string
            // parameter, rather than a cloud id.
            var idCassaChiave = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/RendirestiLivelli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("chiaveRaccordo", string.Format(_tabCashMachineLivelliPerCassaPortingService.ChiaveRaccordo, idCassaChiave, dueKeyWrapper.StringKey, dueKeyWrapper.DecimalKey, dueKeyWrapper.BoolKey), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        public override dynamic ExecutePorting(string tabellaDue, Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    var listaModifiche1 = ChangeTrackingPortingService.GetChangededTable<TabCashMachineLivelliPerCassaChangeTracking>(tabellaDue, Core.FwkEnumeratori.CloudPortingType.ChangeTracking);
                    // The number of changed rows is recorded before any of them is processed.
                    ChangeTrackingTotaleModificheEntita = listaModifiche1.Count;

                    foreach (var riga in listaModifiche1)
                    {
                        // The wrapper's four keys come straight from the change-tracking row and
                        // follow the ChiaveRaccordo order.
                        ExecuteAction(tabellaDue, riga, new DueKeyWrapper
                        {
                            IntKeys = new int[1] { riga.IdCassa },
                            StringKey = riga.Valuta,
                            DecimalKey = riga.Taglio,
                            BoolKey = riga.IsDispensabile
                        });
                    }
                    return listaModifiche1;

                case Core.FwkEnumeratori.CloudPortingType.AllTables:
                    // A separate service instance is created here only to run the id query.
                    var portingService = new TabCashMachineLivelliPerCassaPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // equals tabellaDue.
                    string querySoggettoIndirizzo = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    var listaId2 = portingService.GetAllId(querySoggettoIndirizzo);

                    foreach (var id in listaId2)
                    {
                        // Every id is sent with a synthetic change whose operation is "U", so a
                        // full run treats each row as an update.
                        ExecuteAction(tabellaDue, new Services.Base.BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }
            // The AllTables case and any unlisted porting type return null. Only ChangeTracking
            // returns its list.
            return null;

        }
    }
}
