/*
 * Uploads the rows of one local link table to the cloud endpoint
 * CategoriePietanzeCategorieVariazioni. ExecutePorting picks the rows, either the changed rows
 * from change tracking or every id from the configured query, and passes each one to the inherited
 * ExecuteAction with a one-key wrapper. ExecutePut finds the cloud id in the local store or by an
 * online lookup on the link key, reads the cloud copy, merges the local values into it and sends
 * it back, and calls ExecutePost when no id exists. ExecutePost saves the returned cloud id
 * locally so later updates can find it, and ExecuteDelete removes by link key.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaPietanzaCategoriaVariazione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Uploads links between dish categories and modifier categories, keyed by the single local
    /// column idRiga.
    /// </summary>
    public class PIZTabAssociazioneVariazioniPortingRestService : PortingUploadRestService
    {
        #region Constructors.
        /// <summary>
        /// This one service instance is shared by every method: it builds the DTOs, holds the
        /// ChiaveRaccordo format, and reads and writes the stored cloud id.
        /// </summary>
        private readonly PIZTabAssociazioneVariazioniPortingService _pizTabAssociazioneVariazioniPortingService;

        public PIZTabAssociazioneVariazioniPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabAssociazioneVariazioniPortingService = new PIZTabAssociazioneVariazioniPortingService(optionManagerIdentifier);
        }
        #endregion
        #region Methods.
        public override Object ExecutePorting(String tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var result = ChangeTrackingPortingService.GetChangededTable<PIZTabAssociazioneVariazioniChangeTracking>(tabellaDue, cloudPortingType);

                    // The total is set before any upload runs, so it includes rows that are later
                    // discarded or fail.
                    ChangeTrackingTotaleModificheEntita = result.Count;
                    // There is one key only, so ChiaveRaccordo is formatted with IntKeys[0] alone.
                    result.ForEach(item => ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new int[] { item.idRiga } }));
                    return result;

                case CloudPortingType.AllTables:
                    // A new service is built here instead of using the field; both are built from
                    // the same option manager identifier.
                    PIZTabAssociazioneVariazioniPortingService tabellaPortingService = new PIZTabAssociazioneVariazioniPortingService(_optionManagerIdentifier);
                    // When no config entry matches tabellaDue, the query passed to GetAllId is
                    // null.
                    var porting = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    // Unlike the group service, a null id list is skipped here instead of
                    // throwing.
                    var idList = tabellaPortingService?.GetAllId(porting);
                    // Every id is sent as an update, so a full transfer goes through ExecutePut,
                    // which either overwrites the cloud record or falls back to a POST.
                    idList?.ForEach(id => ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id));
                    break;
            }
            // Only the change tracking branch returns its row list; the full transfer and any
            // other porting type return null.
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            CategoriaPietanzaCategoriaVariazioneDtoSave entity = _pizTabAssociazioneVariazioniPortingService.FromDbToDtoInsert(dueKeyWrapper, null);
            // Here a discard is signalled by a null DTO, not by a flag.
            if (entity == null)
            {
                WriteDoubleLogInfo("RECORD SCARTATO per valido motivo.");
                return false;
            }

            RestRequest requestRest = new RestRequest(@"/api/CategoriePietanzeCategorieVariazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The link key is not sent on its own; the cloud side gets only what FromDbToDtoInsert
            // put in the DTO.
            requestRest.AddJsonBody(entity);

            CategoriaPietanzaCategoriaVariazioneDto responseEntity = SendRequest<CategoriaPietanzaCategoriaVariazioneDto>(requestRest, dueKeyWrapper);

            // A failed or empty response leaves the stored cloud id unset, and the method still
            // returns true.
            if (responseEntity != null)
                if (responseEntity.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = responseEntity.Id.Value;
                    _pizTabAssociazioneVariazioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A value here comes from an earlier successful POST or an earlier online lookup that
            // stored the id.
            var id = _pizTabAssociazioneVariazioniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!id.HasValue)
            {
                // Falls back to an online lookup by link key, and to a POST when nothing is found.
                id = RecuperaIdCloudOnline<CategoriaPietanzaCategoriaVariazioneDto>(dueKeyWrapper, "CategoriePietanzeCategorieVariazioni", string.Format(_pizTabAssociazioneVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]), null);

                if (!id.HasValue)
                    return ExecutePost(dueKeyWrapper);
                else
                    _pizTabAssociazioneVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud copy is fetched so FromDbToDtoUpdate can merge the local values
            // into it.
            RestRequest requestRest = new RestRequest($"/api/CategoriePietanzeCategorieVariazioni/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            // The result is not checked for null, so a missing cloud record goes into
            // FromDbToDtoUpdate as null and does not clear the local cloud id.
            CategoriaPietanzaCategoriaVariazioneDto apiEntity = SendRequest<CategoriaPietanzaCategoriaVariazioneDto>(requestRest, dueKeyWrapper);

            CategoriaPietanzaCategoriaVariazioneDtoSave entity = _pizTabAssociazioneVariazioniPortingService.FromDbToDtoUpdate(dueKeyWrapper, apiEntity);
            // A null DTO discards the row before any PUT is sent.
            if (entity == null)
            {
                WriteDoubleLogInfo("RECORD SCARTATO per valido motivo.");
                return false;
            }

            requestRest = new RestRequest(@"/api/CategoriePietanzeCategorieVariazioni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The cloud id goes in the query string, and the body carries the merged entity.
            requestRest.AddParameter("id", id, ParameterType.QueryString);
            requestRest.AddJsonBody(entity);

            // The PUT response is ignored, so the method returns true whether or not the update
            // succeeded.
            SendRequest<CategoriaPietanzaCategoriaVariazioneDto>(requestRest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The name says dish, but this holds the idRiga key from change tracking.
            var idPietanza = dueKeyWrapper.IntKeys[0];

            RestRequest requestRest = new RestRequest(@"/api/CategoriePietanzeCategorieVariazioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The delete is keyed by the link key, not by the cloud id, so it also reaches records
            // whose cloud id was never stored locally.
            requestRest.AddParameter("chiaveRaccordo", string.Format(_pizTabAssociazioneVariazioniPortingService.ChiaveRaccordo, idPietanza), ParameterType.QueryString);

            // Nothing is returned, and the stored cloud id is not cleared here.
            SendRequest(requestRest, dueKeyWrapper);
        }
        #endregion
    }
}
