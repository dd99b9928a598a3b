/*
 * Sends rows of a local association table, each keyed by two integer ids (idPietanza and
 * idGruppoVariazione), to the cloud endpoint /api/CategorieGruppiArticoli. ExecutePorting picks
 * rows either from change tracking or from a configured full-table query and passes each to the
 * inherited ExecuteAction. The overridden ExecutePost, ExecutePut and ExecuteDelete handle one
 * record each. They share one porting service, which turns local rows into save DTOs, reads and
 * stores the cloud id, and supplies the ChiaveRaccordo format that builds the link key from the
 * two ids.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppoArticolo;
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
    public class PIZTabAssociazioneGruppiVariazioniPortingRestService : PortingUploadRestService
    {
        #region Constructors.
        /// <summary>
        /// Shared by ExecutePost, ExecutePut and ExecuteDelete; the AllTables branch of
        /// ExecutePorting builds its own separate instance instead.
        /// </summary>
        private readonly PIZTabAssociazioneGruppiVariazioniPortingService _pizTabAssociazioneGruppiVariazioniPortingService;

        public PIZTabAssociazioneGruppiVariazioniPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabAssociazioneGruppiVariazioniPortingService = new PIZTabAssociazioneGruppiVariazioniPortingService(optionManagerIdentifier);
        }
        #endregion

        #region Methods.
        /// <summary>
        /// Returns the change-tracking list for ChangeTracking, and null for AllTables or any other
        /// porting type.
        /// </summary>
        public override Object ExecutePorting(String tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var result = ChangeTrackingPortingService.GetChangededTable<PIZTabAssociazioneGruppiVariazioniChangeTracking>(tabellaDue, cloudPortingType);

                    // The total is recorded before any row is processed, so it counts every
                    // changed row whether or not its action later succeeds.
                    ChangeTrackingTotaleModificheEntita = result.Count;
                    // Key order matters: IntKeys[0] is idPietanza and IntKeys[1] is
                    // idGruppoVariazione, and ExecutePut and ExecuteDelete format ChiaveRaccordo
                    // in that order.
                    result.ForEach(item => ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new Int32[] { item.idPietanza, item.idGruppoVariazione } }));
                    return result;

                case CloudPortingType.AllTables:
                    PIZTabAssociazioneGruppiVariazioniPortingService tabellaPortingService = new PIZTabAssociazioneGruppiVariazioniPortingService(_optionManagerIdentifier);
                    // Every step is null-conditional, so a missing option manager, table config or
                    // matching entry for tabellaDue leaves porting null rather than throwing here.
                    var porting = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    var idList = tabellaPortingService.GetAllId(porting);
                    // Each id is sent as an update ("U"), so a full-table run takes the same
                    // update route as a changed row.
                    idList.ForEach(id => ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id));
                    break;
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            CategoriaGruppoArticoloDtoSave entity = _pizTabAssociazioneGruppiVariazioniPortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            // A row is skipped only when it has no article id and the discard flag is also set;
            // the false result marks it as not ported.
            if (entity.ArticoloId == 0 && entity.IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking)
            {
                WriteDoubleLogInfo("Scarto il record per il variazione non esiste.");
                return false;
            }

            RestRequest requestRest = new RestRequest(@"/api/CategorieGruppiArticoli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            requestRest.AddBody(entity);

            CategoriaGruppoArticoloDto responseEntity = SendRequest<CategoriaGruppoArticoloDto>(requestRest, dueKeyWrapper);

            // If the response is null or carries no Id, no cloud id is stored locally, but the
            // method still returns true.
            if (responseEntity != null)
                if (responseEntity.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = responseEntity.Id.Value;
                    _pizTabAssociazioneGruppiVariazioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is looked up locally first. If it is missing, it is searched online by
            // the link key built from both ids, and if that also fails the record is created with
            // ExecutePost.
            var id = _pizTabAssociazioneGruppiVariazioniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!id.HasValue)
            {
                id = RecuperaIdCloudOnline<CategoriaGruppoArticoloDto>(dueKeyWrapper, "CategorieGruppiArticoli", string.Format(_pizTabAssociazioneGruppiVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], dueKeyWrapper.IntKeys[1]), null);

                if (!id.HasValue)
                    return ExecutePost(dueKeyWrapper);
                else
                    _pizTabAssociazioneGruppiVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current remote record is fetched so that FromDbToDtoUpdate can build the save
            // DTO from both the local row and the remote data.
            RestRequest requestRest = new RestRequest($"/api/CategorieGruppiArticoli/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            CategoriaGruppoArticoloDto apiEntity = SendRequest<CategoriaGruppoArticoloDto>(requestRest, dueKeyWrapper);

            // A null GET result is treated as the remote record being gone: the stored cloud id is
            // cleared and true is returned without sending a PUT.
            if (apiEntity == null)
            {
                _pizTabAssociazioneGruppiVariazioniPortingService.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return true;
            }

            CategoriaGruppoArticoloDtoSave entity = _pizTabAssociazioneGruppiVariazioniPortingService.FromDbToDtoUpdate(dueKeyWrapper, apiEntity);

            if (entity.ArticoloId == 0 && entity.IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking)
            {
                WriteDoubleLogInfo("Scarto il record per il variazione non esiste.");
                return false;
            }

            requestRest = new RestRequest(@"/api/CategorieGruppiArticoli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The target id goes in the query string, and the DTO goes in the JSON body.
            requestRest.AddParameter("id", id, ParameterType.QueryString);
            requestRest.AddJsonBody(entity);

            SendRequest<CategoriaGruppoArticoloDto>(requestRest, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idPietanza = dueKeyWrapper.IntKeys[0];
            var idGruppoVariazione = dueKeyWrapper.IntKeys[1];

            RestRequest requestRest = new RestRequest(@"/api/CategorieGruppiArticoli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // Deletion uses the link key built from both ids rather than a cloud id, so it does
            // not need a cloud id stored locally.
            requestRest.AddParameter("chiaveRaccordo", string.Format(_pizTabAssociazioneGruppiVariazioniPortingService.ChiaveRaccordo, idPietanza, idGruppoVariazione), ParameterType.QueryString);

            SendRequest(requestRest, dueKeyWrapper);
        }
        #endregion
    }
}
