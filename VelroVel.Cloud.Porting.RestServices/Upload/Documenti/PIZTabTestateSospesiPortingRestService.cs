/*
 * Synchronizes rows of the PIZ_tabTestateSospesi table with the cloud's /api/Sospesi REST
 * endpoint. ExecutePorting picks the keys either from change tracking or from a configured query
 * for a full pass, and hands each one to ExecuteAction. Post and put build a SospesoDto from the
 * local row through the porting service, send it, and save the returned cloud id against the local
 * key with AggiornaIdCloudDue. Post and put can call each other: a put with no stored cloud id
 * becomes a post, and a post rejected as a unique-index duplicate saves the existing id and
 * continues as a put.
 */
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Core.Dto.Documenti.Sospeso;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Core;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class PIZTabTestateSospesiPortingRestService : PortingUploadRestService
    {
        private readonly PIZTabTestateSospesiPortingService _pizTabTestateSospesiPortingService;
        /// <summary>
        /// Used only to pass to ManageErrorsSezionale when the cloud answers with an error code.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;

        public PIZTabTestateSospesiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabTestateSospesiPortingService = new PIZTabTestateSospesiPortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null DTO means the local row for the wrapper's keys could not be read.
            var sospesoDto = _pizTabTestateSospesiPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);
            if (sospesoDto == null)
            {
                this.WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "PIZ_tabTestateSospesi"));
                // Stores -1 as the cloud id for this key, and the post reports failure.
                _pizTabTestateSospesiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                return false;
            }
            var request = new RestSharp.RestRequest("/api/Sospesi", RestSharp.Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(sospesoDto);

            var response = SendRequestForApiResponse<SospesoDto>(request, dueKeyWrapper);

            // IndexUnique means the cloud already holds a matching record. Its id must come back
            // in the response data, or an exception is thrown.
            if (response?.result_code == "IndexUnique")
            {
                if (response?.data?.Id == null)
                {
                    throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                }
                dueKeyWrapper.IdCloud = response?.data?.Id!.Value;
                _pizTabTestateSospesiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                // The id is saved before calling ExecutePut, so the put finds it and does not fall
                // back to ExecutePost again.
                return ExecutePut(dueKeyWrapper);
            }
            else if (!string.IsNullOrEmpty(response?.result_code))
            {
                var pizTabTestateSospesi = _pizTabTestateSospesiPortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(response.result_code, response.error_message, pizTabTestateSospesi?.Bollettario, _tabBollettariPortingService);
            }
            else
            {
                // A success without an id in the data still returns true, but no cloud id is
                // stored for the key.
                if (response?.data?.Id != null)
                {
                    dueKeyWrapper.IdCloud = response?.data?.Id!.Value;
                    _pizTabTestateSospesiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }

                return true;
            }
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // With no cloud id mapped to this key, the record is sent as a new insert instead.
            var idCloud = _pizTabTestateSospesiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud record is fetched first so FromDbToDtoUpdate can build the update
            // from it together with the local row.
            var request = new RestSharp.RestRequest($"/api/Sospesi/{idCloud}", RestSharp.Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var response = SendRequest<SospesoDto>(request, dueKeyWrapper);

            var sospesoDto = _pizTabTestateSospesiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, response);
            if (sospesoDto == null)
            {
                this.WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "PIZ_tabTestateSospesi"));
                return false;
            }
            // The request variable is reused for the PUT to the same cloud id.
            request = new RestSharp.RestRequest($"/api/Sospesi/{idCloud}", RestSharp.Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(sospesoDto);
            var result = SendRequestForApiResponse<SospesoDto>(request, dueKeyWrapper);

            // Errors on update are handled the same way as on insert, through the header's
            // Bollettario.
            if (!string.IsNullOrEmpty(result?.result_code))
            {
                var pizTabTestateSospesi = _pizTabTestateSospesiPortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(result.result_code, result.error_message, pizTabTestateSospesi?.Bollettario, _tabBollettariPortingService);
            }

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The delete is addressed by the chiaveRaccordo query parameter and not by cloud id.
            // It is built by formatting the service's ChiaveRaccordo pattern with the header id.
            // The response is not checked.
            var idTestata = dueKeyWrapper.IntKeys[0];
            var request = new RestSharp.RestRequest($"/api/Sospesi", RestSharp.Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabTestateSospesiPortingService.ChiaveRaccordo, idTestata), RestSharp.ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change is wrapped with its idTestata as the only integer key. The total
                    // count is kept in ChangeTrackingTotaleModificheEntita.
                    var changeTrackingList = ChangeTrackingPortingService.GetChangededTable<PIZTabTestateSospesiChangeTracking>(tabellaDue,CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;
                    foreach (var change in changeTrackingList)
                    {
                        base.ExecuteAction(tabellaDue, change, new DueKeyWrapper
                        {
                            IntKeys = new[] { change.idTestata },
                            CloudPortingType = CloudPortingType.ChangeTracking
                        });
                    }
                    return changeTrackingList;
                case CloudPortingType.AllTables:
                    // The full pass uses its own service instance, built from the same option
                    // manager.
                    var pizTabTestateSospesiPortingService = new PIZTabTestateSospesiPortingService(_optionManagerIdentifier);
                    // The id query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the requested table.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var id in pizTabTestateSospesiPortingService.GetAllId(query))
                    {
                        // Every id is processed as an update ("U"), so records already mapped are
                        // updated and unmapped ones fall through to a post.
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                break;
            }
            // Only the change-tracking branch returns its list. A full pass and any other porting
            // type return null.
            return null;
        }
    }
}
