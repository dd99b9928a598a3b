/*
 * Uploads payment receipt rows from the local database to the cloud RicevutePagamenti endpoint.
 * TabPagamentiRicevutePortingService builds the insert and update DTOs, looks up and stores the
 * cloud id for each row, and supplies the ChiaveRaccordo format. This class builds the RestSharp
 * requests and sends them through the base SendRequest. ExecutePorting collects ids either from a
 * configured query or from change tracking and passes each one to ExecuteAction, while ExecutePut
 * posts instead when no cloud id is stored.
 */
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabPagamentiRicevutePortingRestService : PortingUploadRestService
    {

        /// <summary>
        /// Created once in the constructor with the same option manager the base receives, and used
        /// by every operation for the database side.
        /// </summary>
        private readonly TabPagamentiRicevutePortingService _tabPagamentiRicevutePortingService;

        public TabPagamentiRicevutePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPagamentiRicevutePortingService = new TabPagamentiRicevutePortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            RicevutaPagamentoDtoSave body = _tabPagamentiRicevutePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // Timeout is in milliseconds, so 120000 is two minutes. Every request in this class
            // uses these same settings.
            RestRequest request = new RestRequest("/api/RicevutePagamenti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddBody(body);

            RicevutaPagamentoDto result = SendRequest<RicevutaPagamentoDto>(request, dueKeyWrapper);

            // The cloud id is stored back only when the response has one. IdCloud is set first
            // because AggiornaIdCloudDue receives it through the wrapper.
            if (result != null)
            {
                if (result.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabPagamentiRicevutePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }


            // Returns true even when no response or no id came back.
            return true;

        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloudFromChiaveTabellaDue = _tabPagamentiRicevutePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // A missing cloud id means the receipt was never uploaded, so the update becomes a
            // POST and that result is returned.
            if (idCloudFromChiaveTabellaDue == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // Fetches the current cloud record so FromDbToDtoUpdate can merge the local data into
            // it.
            RestRequest request = new RestRequest($"/api/RicevutePagamenti/{idCloudFromChiaveTabellaDue}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            RicevutaPagamentoDto oldBody = SendRequest<RicevutaPagamentoDto>(request, dueKeyWrapper);

            RicevutaPagamentoDtoSave body = _tabPagamentiRicevutePortingService?.FromDbToDtoUpdate(dueKeyWrapper, oldBody);

            request = new RestRequest("/api/RicevutePagamenti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The PUT sends the cloud id unencoded in the query string instead of the path used by
            // the GET. Its response is not used.
            request.AddParameter("id", idCloudFromChiaveTabellaDue, ParameterType.QueryStringWithoutEncode);
            request.AddBody(body);

            SendRequest<RicevutaPagamentoDto>(request, dueKeyWrapper);

            return true;

        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] is the local receipt id, the same key that ExecutePorting puts in the
            // wrapper.
            int idRicevutaPagamento = dueKeyWrapper.IntKeys[0];
            RestRequest request = new RestRequest("/api/RicevutePagamenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud record is located by the local id substituted into the ChiaveRaccordo
            // format string, not by its cloud id.
            request.AddParameter("chiaveRaccordo", string.Format(_tabPagamentiRicevutePortingService.ChiaveRaccordo, idRicevutaPagamento), ParameterType.QueryStringWithoutEncode);

            SendRequest(request, dueKeyWrapper);
        }



        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            List<TabPagamentiRicevuteChangeTracking> listaId;
            switch (cloudPortingType)
            {

                case CloudPortingType.AllTables:
                    TabPagamentiRicevutePortingService ricevuteService = new TabPagamentiRicevutePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches, and is null if no such entry or configuration exists.
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    List<DueKeyWrapper> ids = ricevuteService.GetAllId(query);
                    foreach(DueKeyWrapper id in ids)
                    {
                        // Each id is passed with a synthetic change record tagged as operation
                        // "U", because a full port has no real change-tracking row.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        },
                        id
                        );
                    }
                    // After a full port, control falls through to return null. Only the
                    // change-tracking cases return the list.
                    break;
                case CloudPortingType.AllTablesSql:
                    return null;
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    listaId = ChangeTrackingPortingService.GetChangededTable<TabPagamentiRicevuteChangeTracking>(tabellaDue, cloudPortingType);
                    // The total is set before processing, so it counts the changes fetched, not
                    // the uploads that succeeded.
                    ChangeTrackingTotaleModificheEntita = listaId.Count;
                    foreach (TabPagamentiRicevuteChangeTracking item in listaId)
                    {
                        // Each change record's Id becomes the single integer key, and the porting
                        // type is carried along in the wrapper.
                        ExecuteAction(tabellaDue, item,
                    new DueKeyWrapper
                    {
                        IntKeys = new int[] { item.Id },
                        CloudPortingType = cloudPortingType
                    }
                    );
                    }
                    return listaId;

                default:
                    return null;
            }

            return null;

        }
    }
}
