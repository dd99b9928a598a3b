/*
 * Uploads payment rows from the local database to the cloud REST API. For each row it picks either
 * the preconto payment endpoint or the non-fiscal receipt payment endpoint, by asking
 * TabPagamentiPrecontiPortingService whether the row's first integer key is a preconto. That
 * porting service builds the DTOs from the database and stores the returned cloud id back for the
 * row, while this class builds the RestSharp requests and sends them through the base class's
 * SendRequest. ExecutePorting gathers the rows to port, either every id from a configured query or
 * the change-tracked ids, and feeds each one to ExecuteAction.
 */
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento;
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
    public class TabPagamentiPrecontiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the DTOs, reads and writes cloud ids and supplies the ChiaveRaccordo format for
        /// this table. It is created once in the constructor from the same option manager that is
        /// passed to the base.
        /// </summary>
        private readonly TabPagamentiPrecontiPortingService _tabPagamentiPrecontiPortingService;

        public TabPagamentiPrecontiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPagamentiPrecontiPortingService = new TabPagamentiPrecontiPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] is the local payment id. It selects the preconto branch or the non-fiscal
            // receipt branch, and ExecutePut makes the same choice, so both methods target the
            // same endpoint for a given row.
            if (_tabPagamentiPrecontiPortingService.IsPreconto(dueKeyWrapper.IntKeys[0]))
            {
                PrecontoPagamentoDtoSave body = _tabPagamentiPrecontiPortingService?.FromDbToDtoInsert(dueKeyWrapper);
                // A null DTO means no row could be built, so nothing is sent and false is
                // returned.
                if (body == null)
                {
                    return false;
                }

                // Timeout is in milliseconds, so 120000 is two minutes. Every request in this
                // class uses these same settings.
                RestRequest request = new RestRequest("/api/PrecontiPagamenti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(body);

                PrecontoPagamentoDto result = SendRequest<PrecontoPagamentoDto>(request, dueKeyWrapper);

                // The cloud id is written back only when the response carries one. Otherwise true
                // is still returned and no cloud id is stored for the row.
                if (result != null)
                {
                    if (result.Id.HasValue)
                    {
                        // IdCloud must be set on the wrapper before AggiornaIdCloudDue is called,
                        // because that method receives the new id through the wrapper.
                        dueKeyWrapper.IdCloud = result.Id.Value;
                        _tabPagamentiPrecontiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    }
                }





                return true;
            }
            else
            {
                // Same flow as the preconto branch, but against the non-fiscal receipt payment
                // endpoint, with its own DTO builder and cloud-id update method.
                ScontrinoNonFiscalePagamentoDtoSave body = _tabPagamentiPrecontiPortingService?.FromDbToDtoInsertScontrinoNonFiscale(dueKeyWrapper); ;
                if (body == null)
                {
                    return false;
                }

                RestRequest request = new RestRequest("/api/ScontriniNonFiscaliPagamenti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // AddBody serializes according to RequestFormat, which here means JSON through the
                // Newtonsoft serializer set above.
                request.AddBody(body);

                ScontrinoNonFiscalePagamentoDto result = SendRequest<ScontrinoNonFiscalePagamentoDto>(request, dueKeyWrapper);

                if (result != null)
                {
                    if (result.Id.HasValue)
                    {
                        dueKeyWrapper.IdCloud = result.Id.Value;
                        _tabPagamentiPrecontiPortingService?.AggiornaIdCloudDueScontrinoNonFiscale(dueKeyWrapper);
                    }
                }





                return true;
            }

        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            if (_tabPagamentiPrecontiPortingService.IsPreconto(dueKeyWrapper.IntKeys[0]))
            {
                // The lookup goes from the local row to the cloud id stored for it, if any.
                var idCloudFromChiaveTabellaDue = _tabPagamentiPrecontiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

                // With no stored cloud id the record has not been uploaded, so the update becomes
                // a POST and that result is returned.
                if(idCloudFromChiaveTabellaDue == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // Fetches the current cloud record first, so that FromDbToDtoUpdate can build the
                // save DTO from it together with the local data.
                RestRequest request = new RestRequest($"/api/PrecontiPagamenti/{idCloudFromChiaveTabellaDue}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                PrecontoPagamentoDto oldBody = SendRequest<PrecontoPagamentoDto>(request, dueKeyWrapper);

                PrecontoPagamentoDtoSave body = _tabPagamentiPrecontiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, oldBody);

                request = new RestRequest("/api/PrecontiPagamenti", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The PUT carries the cloud id unencoded in the query string, not in the path as
                // the GET does.
                request.AddParameter("id", idCloudFromChiaveTabellaDue, ParameterType.QueryStringWithoutEncode);
                request.AddBody(body);

                // The PUT response is discarded, and the method returns true once both requests
                // have been sent.
                SendRequest<PrecontoPagamentoDto>(request, dueKeyWrapper);
            }

            else
            {
                // Mirrors the preconto branch, using the non-fiscal receipt lookup, DTO builder
                // and endpoint.
                var idCloudFromChiaveTabellaDue = _tabPagamentiPrecontiPortingService?.GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale(dueKeyWrapper);

                if (idCloudFromChiaveTabellaDue == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                RestRequest request = new RestRequest($"/api/ScontriniNonFiscaliPagamenti/{idCloudFromChiaveTabellaDue}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                ScontrinoNonFiscalePagamentoDto oldBody = SendRequest<ScontrinoNonFiscalePagamentoDto>(request, dueKeyWrapper);

                ScontrinoNonFiscalePagamentoDtoSave body = _tabPagamentiPrecontiPortingService?.FromDbToDtoUpdateScontrinoNonFiscale(dueKeyWrapper, oldBody);

                request = new RestRequest("/api/ScontriniNonFiscaliPagamenti", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddParameter("id", idCloudFromChiaveTabellaDue, ParameterType.QueryStringWithoutEncode);
                request.AddBody(body);

                SendRequest<ScontrinoNonFiscalePagamentoDto>(request, dueKeyWrapper);
            }


            return true;

        }

        /// <summary>
        /// No IsPreconto check is made here. A DELETE goes to both the preconto and the non-fiscal
        /// receipt payment endpoints, and each request is identified by a key built from the local
        /// id.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {

            int idPrecontoPagamento = dueKeyWrapper.IntKeys[0];
            RestRequest request = new RestRequest("/api/PrecontiPagamenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // chiaveRaccordo is made by substituting the local id into the ChiaveRaccordo format
            // string, so the cloud side is addressed by the local key rather than by the cloud id.
            request.AddParameter("chiaveRaccordo", string.Format(_tabPagamentiPrecontiPortingService.ChiaveRaccordo, idPrecontoPagamento), ParameterType.QueryStringWithoutEncode);

            SendRequest(request, dueKeyWrapper);


            // Reads the same IntKeys[0] as above, so both DELETE requests carry an identical
            // chiaveRaccordo.
            int idScontrinoNonFiscalePagamento = dueKeyWrapper.IntKeys[0];
            RestRequest requestScontrinoNonFiscale = new RestRequest("/api/ScontriniNonFiscaliPagamenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            requestScontrinoNonFiscale.AddParameter("chiaveRaccordo", string.Format(_tabPagamentiPrecontiPortingService.ChiaveRaccordo, idScontrinoNonFiscalePagamento), ParameterType.QueryStringWithoutEncode);

            SendRequest(requestScontrinoNonFiscale, dueKeyWrapper);


        }



        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            List<TabPagamentiPrecontiChangeTracking> listaId;
            switch (cloudPortingType)
            {

                case CloudPortingType.AllTables:
                    TabPagamentiPrecontiPortingService precontiService = new TabPagamentiPrecontiPortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches. If there is no such entry or no configuration, it is null and is
                    // passed on as null.
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    List<DueKeyWrapper> ids = precontiService.GetAllId(query);
                    foreach (DueKeyWrapper id in ids)
                    {
                        // Each id is passed with a synthetic change record tagged as operation
                        // "U", since a full port has no real change-tracking data.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        },
                        id
                        );
                    }
                    // After a full port, control falls through to return null. Only the
                    // change-tracking cases return the processed list.
                    break;
                // AllTablesSql ports nothing in this class.
                case CloudPortingType.AllTablesSql:
                    return null;
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    listaId = ChangeTrackingPortingService.GetChangededTable<TabPagamentiPrecontiChangeTracking>(tabellaDue, cloudPortingType);
                    // The total is recorded before processing, so it counts the changes fetched,
                    // not the changes uploaded successfully.
                    ChangeTrackingTotaleModificheEntita = listaId.Count;
                    foreach (TabPagamentiPrecontiChangeTracking item in listaId)
                    {
                        // Each change record's Id becomes the single integer key, and the porting
                        // type travels with the wrapper.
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
