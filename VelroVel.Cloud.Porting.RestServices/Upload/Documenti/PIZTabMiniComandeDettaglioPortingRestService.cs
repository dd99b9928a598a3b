/*
 * Uploads rows of a local mini-order detail table to the cloud REST endpoint
 * /api/MiniComandeDettagli. The porting service turns database rows into DTOs and keeps the link
 * between each local integer key and its cloud Id. ExecutePost and ExecutePut lean on each other:
 * a put with no stored cloud Id falls back to a post, and a post answered as a unique-index
 * duplicate stores the returned Id and continues as a put. ExecutePorting collects the keys to
 * send, from change tracking or from a configured query, and passes each one to the inherited
 * ExecuteAction.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.MiniComanda;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Init;
using RestSharp;

#endregion

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class PIZTabMiniComandeDettaglioPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the insert and update DTOs and reads and writes the stored cloud Id for a local
        /// key. It is created once in the constructor and shared by every method except the
        /// AllTables branch of ExecutePorting.
        /// </summary>
        private readonly  PIZTabMiniComandeDettaglioPortingService _pizTabMiniComandeDettaglioPortingService;
        public PIZTabMiniComandeDettaglioPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) :base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabMiniComandeDettaglioPortingService = new PIZTabMiniComandeDettaglioPortingService(optionManagerIdentifier);
        }
         
        #region Cloud
 
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            // Reading entities back from the cloud is not supported here, so any call throws.
            throw new NotImplementedException();
        }
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dto = _pizTabMiniComandeDettaglioPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            // A null DTO means the local row could not be read. The change is logged as discarded,
            // the key is stored with cloud Id -1, and nothing is sent.
            if (dto == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " +
                                   string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0],
                                                 "PIZ_tabMiniComande"));
                _pizTabMiniComandeDettaglioPortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
                    {IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1});
                return false;
            }

            // RestSharp timeouts are in milliseconds, so 120000 is two minutes. The PUT, GET and
            // DELETE requests below use the same value.
            var request = new RestRequest("/api/MiniComandeDettagli", Method.POST)
                          {
                              RequestFormat = DataFormat.Json, Timeout = 120000,
                              JsonSerializer = NewtonsoftJsonSerializer.Default
                          };
            request.AddJsonBody(dto);
            var response = SendRequestForApiResponse<MiniComandaDettaglioDto>(request, dueKeyWrapper);
            // chiave unica violata non bloccante, aggiorniamo il record esistente
            if (response.result_code == "IndexUnique")
            {
                // A duplicate is recoverable only if the server returns the Id of the existing
                // record. Without that Id the local row cannot be linked to it, so the upload
                // stops with an exception.
                if (response?.data?.Id == null) throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                dueKeyWrapper.IdCloud = response?.data?.Id.Value;
                // The Id must be stored before ExecutePut runs. ExecutePut reads it back from the
                // link table, and if it is missing it calls ExecutePost again, which would bring
                // back the same duplicate.
                _pizTabMiniComandeDettaglioPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                ExecutePut(dueKeyWrapper);
                return true;
            }

            // When a create returns no Id, the method still returns true but no link is written. A
            // later put for this key will therefore post again.
            if (response?.data?.Id != null)
            {
                dueKeyWrapper.IdCloud = response?.data?.Id.Value;
                _pizTabMiniComandeDettaglioPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // recupero idCloud dalla tabella raccordo
            var idCloud =
                _pizTabMiniComandeDettaglioPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // No cloud Id is linked yet, so the row is created instead, and the result of that
            // post is returned.
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud entity is fetched first and passed with the key to
            // FromDbToDtoUpdate, which builds the update body.
            var request = new RestRequest(string.Format("/api/MiniComandeDettagli/{0}", idCloud), Method.GET)
                          {
                              RequestFormat = DataFormat.Json, Timeout = 120000,
                              JsonSerializer = NewtonsoftJsonSerializer.Default
                          };

            var entityCloud = SendRequest<MiniComandaDettaglioDto>(request, dueKeyWrapper);

            var dto = _pizTabMiniComandeDettaglioPortingService?.FromDbToDtoUpdate(dueKeyWrapper, entityCloud);
            // Unlike the post path, a discarded update leaves the stored cloud Id unchanged.
            if (dto == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " +
                                   string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0],
                                                 "PIZ_tabMiniComande"));
                return false;
            }

            request = new RestRequest("/api/MiniComandeDettagli", Method.PUT)
                      {
                          RequestFormat = DataFormat.Json, Timeout = 120000,
                          JsonSerializer = NewtonsoftJsonSerializer.Default
                      };
            // The cloud Id goes in the query string and the DTO in the body. The response is not
            // inspected, so true is returned once the request has been sent.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(dto);
            SendRequest<MiniComandaDettaglioDto>(request, dueKeyWrapper);
            return true;
        }
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete uses only the first integer key, not the cloud Id. The key is formatted into
            // the service's ChiaveRaccordo pattern and sent as the chiaveRaccordo query parameter.
            // The stored link is not changed here.
            var chiaveDue = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/MiniComandeDettagli", Method.DELETE)
                          {
                              RequestFormat = DataFormat.Json, Timeout = 120000,
                              JsonSerializer = NewtonsoftJsonSerializer.Default
                          };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabMiniComandeDettaglioPortingService.ChiaveRaccordo, chiaveDue), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // Each change-tracking row becomes a one-element integer key from its id. The row
                // is passed along with the key, and the full list is returned to the caller after
                // the total count has been recorded.
                case CloudPortingType.ChangeTracking:
                    List<PIZTabMiniComandeDettaglioChangeTracking> listPIZTabMiniComandeDettaglioChangeTracking = ChangeTrackingPortingService.GetChangededTable<PIZTabMiniComandeDettaglioChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = listPIZTabMiniComandeDettaglioChangeTracking.Count;
                    foreach (var pizTabMiniComandeChangeTracking in listPIZTabMiniComandeDettaglioChangeTracking)
                    {
                        ExecuteAction(tabellaDue, pizTabMiniComandeChangeTracking, new DueKeyWrapper() { IntKeys = new int[] { pizTabMiniComandeChangeTracking.id }, CloudPortingType = cloudPortingType });
                    }
                    return listPIZTabMiniComandeDettaglioChangeTracking;
                // The query is the first configured AllTables entry for this table, or null when
                // there is none or the configuration is missing. Every returned key is sent as an
                // update ("U"). This case returns null after the loop.
                case CloudPortingType.AllTables:
                    PIZTabMiniComandeDettaglioPortingService pizTabMiniComandeDettaglioPortingService = new PIZTabMiniComandeDettaglioPortingService(_optionManagerIdentifier);
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (var dueKeyWrapper in pizTabMiniComandeDettaglioPortingService.GetAllId(query))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                    }
                    break;
                // Same steps as the ChangeTracking case, using the change rows read for
                // ChangeTrackingDocumenti.
                case CloudPortingType.ChangeTrackingDocumenti:
                    List<PIZTabMiniComandeDettaglioChangeTracking> pizTabMiniComandeDettaglioChangeTrackings = ChangeTrackingPortingService.GetChangededTable<PIZTabMiniComandeDettaglioChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = pizTabMiniComandeDettaglioChangeTrackings.Count;
                    foreach (var pizTabMiniComandeDettaglioChangeTracking in pizTabMiniComandeDettaglioChangeTrackings)
                    {
                        ExecuteAction(tabellaDue, pizTabMiniComandeDettaglioChangeTracking, new DueKeyWrapper() { IntKeys = new int[] { pizTabMiniComandeDettaglioChangeTracking.id }, CloudPortingType = cloudPortingType });
                    }
                    return pizTabMiniComandeDettaglioChangeTrackings;
            }
            // Porting types not handled by the switch do nothing and return null.
            return null;
        }

        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            // If the local row cannot be read, nothing is imported and false is returned.
            var dbObject = _pizTabMiniComandeDettaglioPortingService.GetRecordDue(dueKeyWrapper);
            if (dbObject == null)
            {
                return false;
            }

            // Each referenced record is pushed through its own rest service only when the
            // reference is set. Numeric references must be non-null and non-zero, and the VAT code
            // must be non-null and non-empty.
            if (dbObject.IdPietanza != null && dbObject.IdPietanza != 0)
            {
                new PIZTabPietanzePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dbObject.IdPietanza.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dbObject.IdVariazioneAna != null && dbObject.IdVariazioneAna != 0)
            {
                new PIZTabVariazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dbObject.IdVariazioneAna.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dbObject.Cat != null && dbObject.Cat != 0)
            {
                new PIZTabCategoriePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dbObject.Cat.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (dbObject.CodiceIva != null && dbObject.CodiceIva != "")
            {
                // VAT rates are keyed by their code, so they use StringKey instead of IntKeys. The
                // current CloudPortingType is passed through to every dependent import.
                new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper() { StringKey = dbObject.CodiceIva, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            // The row itself is sent last, after the records it references, through ExecutePut.
            // That call creates the row if it has no cloud Id yet. Its result is ignored and true
            // is returned.
            ExecutePut(dueKeyWrapper);
            return true;
        }
        #endregion
    }
}
