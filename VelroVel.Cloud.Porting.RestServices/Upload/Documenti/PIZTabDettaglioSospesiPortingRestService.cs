/*
 * Copies rows of PIZ_tabDettaglioSospesi to the cloud endpoint /api/SospesiDettagli and keeps each
 * local row linked to the id of its cloud record. ExecutePorting picks the rows, either from
 * change tracking or from every id returned by the configured table query, and passes each one to
 * ExecuteAction with a DueKeyWrapper holding the local key. POST and PUT fall back on each other.
 * A POST answered with IndexUnique links the cloud record that already exists and continues as a
 * PUT. A PUT with no stored cloud id continues as a POST.
 */
using System.Linq;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Core.Dto.Documenti.SospesoDettaglio;
using static VelroVel.Cloud.Porting.Services.Upload.Documenti.PIZTabDettaglioSospesiPortingService;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class PIZTabDettaglioSospesiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built from the same option manager as the base class; it maps local rows to DTOs and
        /// reads and writes the local-to-cloud id link.
        /// </summary>
        private readonly PIZTabDettaglioSospesiPortingService _pizTabDettaglioSospesiPortingService;

        public PIZTabDettaglioSospesiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabDettaglioSospesiPortingService = new PIZTabDettaglioSospesiPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null DTO is handled as a missing local row: the change is logged as discarded and
            // nothing is sent.
            SospesoDettaglioDtoSave dtoSave = _pizTabDettaglioSospesiPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            if (dtoSave == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "PIZ_tabDettaglioSospesi"));
                // Stores -1 as the cloud id for these keys. A new wrapper is used so the caller's
                // IdCloud stays unchanged.
                _pizTabDettaglioSospesiPortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                return false;
            }

            // The timeout is 120 times ParamTimeoutWrapper, in milliseconds as RestSharp counts
            // it; with ParamTimeoutWrapper = 1000 it is 120000 ms, two minutes.
            var apiRequest = new RestSharp.RestRequest("/api/SospesiDettagli", RestSharp.Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            apiRequest.AddJsonBody(dtoSave);
            // This call returns the whole envelope with result_code and data, which the
            // IndexUnique check below needs; ExecutePut uses SendRequest instead.
            var response = SendRequestForApiResponse<SospesoDettaglioDto>(apiRequest, dueKeyWrapper);

            // In caso di risposta IndexUnique eseguo una GET cosi da trovare il record ed aggiornare l'id del raccordo
            if (response?.result_code == "IndexUnique")
            {
                // A duplicate answer must carry the id of the existing cloud record; without it no
                // link can be made, so an FwkException is thrown.
                if (response == null || response.data == null || response.data.Id == null)
                    throw new FwkException(nameof(FwkUserMessage.IdRecordDuplicatoNonPresente), FwkUserMessage.IdRecordDuplicatoNonPresente);
                // The link is saved before ExecutePut, because ExecutePut reads the cloud id back
                // from the link and would otherwise return to ExecutePost.
                dueKeyWrapper.IdCloud = (long)response?.data?.Id;
                _pizTabDettaglioSospesiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return ExecutePut(dueKeyWrapper);
            }

            //eseguo update iniziale di raccordo per sicurezza
            if (response != null && response.data != null && response.data.Id != null)
            {
                // If the response has no id, no link is written, yet the method still returns
                // true.
                dueKeyWrapper.IdCloud = (long)response?.data?.Id;
                _pizTabDettaglioSospesiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // No value means the row was never linked, so the record is created with a POST
            // instead.
            var idCloud = _pizTabDettaglioSospesiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud record is fetched first so FromDbToDtoUpdate can build the update
            // from it together with the local row.
            var apiRequest = new RestSharp.RestRequest(string.Format("/api/SospesiDettagli/{0}", idCloud), RestSharp.Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            var resourceDto = SendRequest<SospesoDettaglioDto>(apiRequest, dueKeyWrapper);
            var dtoSave = _pizTabDettaglioSospesiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, resourceDto);

            if (dtoSave == null)
            {
                // Unlike ExecutePost, a missing row here leaves the stored link as it is.
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "PIZ_tabDettaglioSospesi"));
                return false;
            }

            apiRequest = new RestSharp.RestRequest(string.Format("/api/SospesiDettagli/{0}", idCloud), RestSharp.Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            apiRequest.AddJsonBody(dtoSave);
            // The PUT response is not checked; the method returns true whatever it contains.
            _ = SendRequest<SospesoDettaglioDto>(apiRequest, dueKeyWrapper);
            return true;
        }


        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first local key is put into the ChiaveRaccordo format; the delete is sent by
            // that link key, not by cloud id.
            var chiaveRaccordoInCloud = dueKeyWrapper.IntKeys[0];

            var apiRequest = new RestSharp.RestRequest("/api/SospesiDettagli", RestSharp.Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // QueryStringWithoutEncode sends the formatted key into the URL without escaping.
            apiRequest.AddParameter("chiaveRaccordo", string.Format(_pizTabDettaglioSospesiPortingService.ChiaveRaccordo, chiaveRaccordoInCloud), RestSharp.ParameterType.QueryStringWithoutEncode);
            SendRequest(apiRequest, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // The query of the config entry whose TabellaDUE matches is used only by the AllTables
            // branch.
            var _portingTableConfig = _optionManagerIdentifier?
                                        .TableConfig?
                                        .AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change-tracking entry becomes a wrapper keyed by IdDettaglio and is
                    // handled with the operation that entry carries.
                    var listTemp = ChangeTrackingPortingService.GetChangededTable<PIZTabDettaglioSospesiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The number of changed rows is kept on the base class before any of them is
                    // processed.
                    ChangeTrackingTotaleModificheEntita = listTemp.Count;
                    foreach (var item in listTemp)
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper() { IntKeys = new int[] { item.IdDettaglio }, CloudPortingType= CloudPortingType.ChangeTracking });
                    // Only the change-tracking branch returns its list; AllTables and other values
                    // return null.
                    return listTemp;
                case CloudPortingType.AllTables:
                    var listTempAll = new PIZTabDettaglioSospesiPortingService(_optionManagerIdentifier).GetAllId(_portingTableConfig);
                    foreach (var item in listTempAll)
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}
