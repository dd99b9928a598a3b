/*
 * Copies fidelity rules from the local DUE database to the cloud REST API and keeps their child
 * rows in step. ExecutePorting picks the keys to process, either from change tracking or from a
 * configured extraction query, and passes each one to the base class ExecuteAction. ExecutePost
 * and ExecutePut build a save bundle from local data and port the dependent tipo montante,
 * campagna and iniziativa through the tessere service first. Each iniziativa cloud id is written
 * into the rule before the rule is sent. Once the rule has a cloud id, its details and excluded
 * payment methods are replaced by deleting the cloud rows and posting the local ones again.
 * ExecuteDelete removes a rule on the cloud by its chiaveRaccordo.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaDettaglio;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaEscludiModalitaIncasso;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabFidelityRegolePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads local rows into save DTOs, maps DUE keys to cloud ids and back, and supplies the
        /// ChiaveRaccordo format used by ExecuteDelete.
        /// </summary>
        private readonly TabFidelityRegolePortingService _tabFidelityRegolePortingService;

        /// <summary>
        /// Reused only to port the tipo montante, campagna and iniziativa that a rule depends on,
        /// so they exist on the cloud before the rule references their ids.
        /// </summary>
        private readonly TabFidelityTesserePortingRestService _tabFidelityTesserePortingRestService;

        /// <summary>
        /// Both helpers are built from the same option manager, so they read the same configuration
        /// as this service.
        /// </summary>
        public TabFidelityRegolePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabFidelityRegolePortingService = new TabFidelityRegolePortingService(optionManagerIdentifier);
            _tabFidelityTesserePortingRestService = new TabFidelityTesserePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);

        }

        /// <summary>
        /// Returns the change-tracking list for ChangeTracking and null otherwise; does nothing and
        /// returns null when the online calculation engine option is on.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // An option value of 1 disables porting of rules entirely; any other value lets the
            // switch run.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1)
            {
                WriteDoubleLogInfo($"Fidelity_MotoreCalcoloOnline => true ::: Non processo record tabFidelity_Regole.");
                return null;
            }
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // The count of changed rows is stored in the base property before
                        // processing, so the total is known while each row is handled.
                        List<TabFidelityRegoleChangeTracking> tabRegoleCambiate = ChangeTrackingPortingService.GetChangededTable<TabFidelityRegoleChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        ChangeTrackingTotaleModificheEntita = tabRegoleCambiate.Count;
                        foreach (TabFidelityRegoleChangeTracking regolaTesseraChangeTracking in tabRegoleCambiate)
                        {
                            // A rule is keyed by its single integer ID, which becomes IntKeys[0]
                            // as read by ExecuteDelete.
                            ExecuteAction(tabellaDue, regolaTesseraChangeTracking, new DueKeyWrapper { IntKeys = new int[] { regolaTesseraChangeTracking.ID } });
                        }
                        return tabRegoleCambiate;
                    }
                case CloudPortingType.AllTables:

                    // The AllTables path runs the extraction query through its own service
                    // instance instead of the field.
                    TabFidelityRegolePortingService tabFidelityRegolePortingService = new TabFidelityRegolePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the table name passed in.
                    string queryEstrazioneDati = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    List<DueKeyWrapper> idsAnagrafica = tabFidelityRegolePortingService.GetAllId(queryEstrazioneDati);

                    foreach (DueKeyWrapper dueKeyWrapper in idsAnagrafica)
                    {
                        // No change-tracking row exists here, so each key is paired with a
                        // synthetic record whose operation is "U", marking it as an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns false only when the card model is missing locally; otherwise it returns true,
        /// even if the cloud response is null or has no Id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            FidelityPortingSave fidelityPortingSave = _tabFidelityRegolePortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);

            // Without the card model on DUE the record is logged and discarded before any REST
            // call is made.
            if (fidelityPortingSave.IsEsisteModelloTessera == false)
            {
                base.WriteDoubleLogInfo("MODELLO TESSERA NON PRESENTE SUL DUE. SCARTO IL RECORD.");
                return false;
            }

            // The request is created first, but its body is added only after the dependent
            // entities have been ported and their ids filled in.
            RestRequest request = new RestRequest("/api/FidelitiesRegole", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            #region porting fidelityTipoMontante
            // The order matters: tipo montante and campagna are ported first because their cloud
            // ids go into the iniziativa, whose id then goes into the rule.
            long? idFidelityTipoMontanteCloud = this._tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave.FidelityTipoMontanteDtoSave);
            #endregion

            #region porting fidelityCampagna
            long? idFidelityCampagnaCloud = this._tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);
            #endregion

            #region porting fidelityIniziativa
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = idFidelityCampagnaCloud;
            // The tipo montante id is read with Value, so this step needs
            // PortingFidelityTipoMontante to return an id.
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = idFidelityTipoMontanteCloud.Value;
            long? fidelityIniziativaCloudId = this._tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);
            #endregion

            // Links the rule to the iniziativa just ported on the cloud.
            fidelityPortingSave.FidelityRegolaDtoSave.FidelityIniziativaId = fidelityIniziativaCloudId.Value;

            request.AddJsonBody(fidelityPortingSave?.FidelityRegolaDtoSave);


            // A null response or a null Id skips the id write-back and the child porting, while
            // the method still returns true.
            FidelityRegolaDto fidelityRegola = base.SendRequest<FidelityRegolaDto>(request, dueKeyWrapper);
            if (fidelityRegola != null)
            {
                if (fidelityRegola.Id != null)
                {
                    dueKeyWrapper.IdCloud = fidelityRegola.Id.Value;
                    // Writing the cloud id back to DUE is what lets a later ExecutePut find it
                    // through GetIdCloudFromChiaveTabellaDue instead of posting again.
                    _tabFidelityRegolePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    // Children are sent only after the rule exists, because each child needs the
                    // new rule id as its parent.
                    PortingFidelityRegolaDettaglio(dueKeyWrapper, fidelityPortingSave.FidelityRegolaDettaglioDtoSaves, fidelityRegola.Id.Value);
                    PortingFidelityRegolaEscludiModalitaIncasso(dueKeyWrapper, fidelityPortingSave.FidelityRegolaEscludiModalitaIncassoDtoSaves, fidelityRegola.Id.Value);
                }
            }
            return true;
        }

        /// <summary>
        /// Updates the cloud rule when DUE already knows its cloud id and falls back to ExecutePost
        /// when it does not.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A null id means the rule was never ported or its id was never saved, which is the
            // case handled by the POST branch.
            long? idCloud = this._tabFidelityRegolePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // The current cloud rule is read first so the update bundle can be built on top of
            // what the cloud already holds.
            RestRequest request = new RestRequest($"/api/FidelitiesRegole/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            FidelityRegolaDto fidelityRegolaGet = base.SendRequest<FidelityRegolaDto>(request, dueKeyWrapper);
            // The fetched rule goes in through a FidelityPorting wrapper; the card model check
            // below works the same way as in ExecutePost.
            FidelityPortingSave fidelityPortingSaveUpdate = _tabFidelityRegolePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new FidelityPorting { FidelityRegolaDto = fidelityRegolaGet });
            if (fidelityPortingSaveUpdate.IsEsisteModelloTessera == false)
            {
                base.WriteDoubleLogInfo("MODELLO TESSERA NON PRESENTE SUL DUE. SCARTO IL RECORD.");
                return false;
            }


            // The same variable is reused for the PUT, and the cloud id travels as an "id" query
            // string parameter instead of in the path.
            request = new RestRequest("/api/FidelitiesRegole", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("id", idCloud, ParameterType.QueryString);

            #region porting fidelityTipoMontante
            // Dependents are ported in the same order as in ExecutePost, since their ids feed the
            // iniziativa and then the rule.
            long? idFidelityTipoMontanteCloud = this._tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSaveUpdate.FidelityTipoMontanteDtoSave);
            #endregion

            #region porting fidelityCampagna
            long? idFidelityCampagnaCloud = this._tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSaveUpdate?.FidelityCampagnaDtoSave);
            #endregion

            #region porting fidelityIniziativa
            fidelityPortingSaveUpdate.FidelityIniziativaDtoSave.FidelityCampagnaId = idFidelityCampagnaCloud;
            fidelityPortingSaveUpdate.FidelityIniziativaDtoSave.FidelityTipoMontanteId = idFidelityTipoMontanteCloud.Value;
            long? fidelityIniziativaCloudId = this._tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSaveUpdate?.FidelityIniziativaDtoSave);
            #endregion

            // Here a null iniziativa id is sent as 0 rather than read with Value as in
            // ExecutePost.
            fidelityPortingSaveUpdate.FidelityRegolaDtoSave.FidelityIniziativaId = fidelityIniziativaCloudId ?? default(long);

            request.AddJsonBody(fidelityPortingSaveUpdate?.FidelityRegolaDtoSave);
            FidelityRegolaDto fidelityRegola = base.SendRequest<FidelityRegolaDto>(request, dueKeyWrapper);

            // Details and excluded payment methods are replaced after every update; without an
            // Id in the PUT response the children are not sent.
            if (fidelityRegola?.Id != null)
            {
                PortingFidelityRegolaDettaglio(dueKeyWrapper, fidelityPortingSaveUpdate.FidelityRegolaDettaglioDtoSaves, fidelityRegola.Id.Value);
                PortingFidelityRegolaEscludiModalitaIncasso(dueKeyWrapper, fidelityPortingSaveUpdate.FidelityRegolaEscludiModalitaIncassoDtoSaves, fidelityRegola.Id.Value);
            }

            return true;
        }

        /// <summary>
        /// Deletes by the link key built from the local ID, not by the cloud id; the response is
        /// not inspected.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idDue = dueKeyWrapper.IntKeys[0];
            RestRequest request = new RestRequest("/api/FidelitiesRegole", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The first integer key is formatted into the ChiaveRaccordo template, so a local ID
            // of 42 yields that template with 42 in its placeholder.
            request.AddParameter("chiaveRaccordo", String.Format(this._tabFidelityRegolePortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);
            base.SendRequest(request, dueKeyWrapper);

        }

        /// <summary>
        /// Delete dei record presenti sul cloud e import dei record presenti in "FidelityRegolaDettaglio" di due.
        /// </summary>
        /// <param name="dueKeyWrapper"></param>
        /// <param name="fidelityRegolaDettagliDtoSaves"></param>
        /// <param name="fidelityRegolaId"></param>
        private void PortingFidelityRegolaDettaglio(DueKeyWrapper dueKeyWrapper, IEnumerable<FidelityRegolaDettaglioDtoSave> fidelityRegolaDettagliDtoSaves, long fidelityRegolaId)
        {
            #region Delete dei record presenti su cloud

            RestRequest requestGetAll = new RestRequest("/api/FidelitiesRegoleDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // Existing details are read page by page, 20 at a time, so every id is deleted
            // before the local details are inserted again.
            requestGetAll.AddOrUpdateParameter("$filter", String.Format("FidelityRegolaId EqualTo ('{0}')", fidelityRegolaId), ParameterType.QueryString);
            requestGetAll.AddOrUpdateParameter("$pagesize", "20", ParameterType.QueryString);
            // Collects the ids across every page of details that belong to this rule on the cloud.
            List<long?> idsDettagliCloud = IdsDiTutteLePagine<FidelityRegolaDettaglioDto>(requestGetAll);

            // Ids are made distinct so each one appears once in the bulk delete body; an
            // empty result skips the DELETE and goes straight to the inserts.
            List<long?> fidelityRegolaDettagliDtosPrimaryKeys = idsDettagliCloud.Distinct().ToList();
            // Ids that are null can still be in this list, because the page items expose a
            // nullable Id.
            if (fidelityRegolaDettagliDtosPrimaryKeys != null && fidelityRegolaDettagliDtosPrimaryKeys.Any())
            {
                RestRequest requestDeleteAll = new RestRequest("/api/FidelitiesRegoleDettagli", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };

                // The DELETE body is the JSON array of ids, so all existing details go in one
                // request.
                requestDeleteAll.AddJsonBody(fidelityRegolaDettagliDtosPrimaryKeys);
                base.SendRequest(requestDeleteAll, dueKeyWrapper);
            }
            #endregion

            #region Insert dei record presenti su due
            // Each local detail gets one POST; an empty collection sends nothing and leaves the
            // rule with no details after the delete above.
            foreach (FidelityRegolaDettaglioDtoSave fidelityRegolaDettaglioDtoSave in fidelityRegolaDettagliDtoSaves)
            {
                // The parent id is stamped on every DTO here, so the value the DTO arrived with is
                // overwritten by the cloud id of the rule.
                fidelityRegolaDettaglioDtoSave.FidelityRegolaId = fidelityRegolaId;
                requestGetAll = new RestRequest("/api/FidelitiesRegoleDettagli", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                requestGetAll.AddJsonBody(fidelityRegolaDettaglioDtoSave);
                // The returned detail is discarded; a failed insert does not stop the remaining
                // ones.
                base.SendRequest<FidelityRegolaDettaglioDto>(requestGetAll, dueKeyWrapper);
            }
            #endregion
        }

        /// <summary>
        /// Delete dei record presenti sul cloud e import dei record presenti in "FidelityRegolaEscludiModalitaIncasso" di due.
        /// </summary>
        /// <param name="dueKeyWrapper"></param>
        /// <param name="fidelityRegolaEscludiModalitaIncassoDtoSaves"></param>
        /// <param name="fidelityRegolaId"></param>
        private void PortingFidelityRegolaEscludiModalitaIncasso(DueKeyWrapper dueKeyWrapper, IEnumerable<FidelityRegolaEscludiModalitaIncassoDtoSave> fidelityRegolaEscludiModalitaIncassoDtoSaves, long fidelityRegolaId)
        {
            #region Delete dei record presenti su cloud
            RestRequest requestGetAll = new RestRequest("/api/FidelitiesRegoleEscludiModalitaIncassi", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // Existing excluded payment methods are read page by page, 20 at a time, so every id is
            // deleted before the local rows are inserted again.
            requestGetAll.AddOrUpdateParameter("$filter", String.Format("FidelityRegolaId EqualTo ('{0}')", fidelityRegolaId), ParameterType.QueryString);
            requestGetAll.AddOrUpdateParameter("$pagesize", "20", ParameterType.QueryString);
            // Same paging as the details: ids of every excluded payment method row currently
            // linked to this rule.
            List<long?> idsEscludiModalitaIncassoCloud = IdsDiTutteLePagine<FidelityRegolaEscludiModalitaIncassoDto>(requestGetAll);

            // Ids are made distinct so each one appears once in the bulk delete body; an
            // empty result skips the DELETE and goes straight to the inserts.
            List<long?> fidelityRegolaEscludiModalitaIncassoDtosPrimaryKeys = idsEscludiModalitaIncassoCloud.Distinct().ToList();
            if (fidelityRegolaEscludiModalitaIncassoDtosPrimaryKeys != null && fidelityRegolaEscludiModalitaIncassoDtosPrimaryKeys.Any())
            {
                RestRequest requestDeleteAll = new RestRequest("/api/FidelitiesRegoleEscludiModalitaIncassi", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };

                // All existing excluded payment methods for the rule are removed in one bulk
                // DELETE before the local rows are posted.
                requestDeleteAll.AddJsonBody(fidelityRegolaEscludiModalitaIncassoDtosPrimaryKeys);
                base.SendRequest(requestDeleteAll, dueKeyWrapper);
            }
            #endregion

            #region Insert dei record presenti su due
            foreach (FidelityRegolaEscludiModalitaIncassoDtoSave fidelityRegolaEscludiModalitaIncasso in fidelityRegolaEscludiModalitaIncassoDtoSaves)
            {
                // Every row is re-parented to the cloud rule id before it is posted, one request
                // per row.
                fidelityRegolaEscludiModalitaIncasso.FidelityRegolaId = fidelityRegolaId;
                requestGetAll = new RestRequest("/api/FidelitiesRegoleEscludiModalitaIncassi", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                requestGetAll.AddJsonBody(fidelityRegolaEscludiModalitaIncasso);
                base.SendRequest<FidelityRegolaEscludiModalitaIncassoDto>(requestGetAll, dueKeyWrapper);
            }
            #endregion
        }

        /// <summary>
        /// Gli Id di tutte le pagine della ricerca, lette una dopo l'altra finché una pagina non è piena ($pagesize 20).
        /// </summary>
        private List<long?> IdsDiTutteLePagine<TEntityDto>(RestRequest requestGetAll) where TEntityDto : BaseAziendaEntityDto
        {
            // The same request object is sent once per page, and only its $page parameter changes
            // between calls.
            List<long?> ids = new List<long?>();
            int pagina = 1;
            QueryResultDto<TEntityDto> paginaRisultati;
            do
            {
                // AddOrUpdateParameter replaces the previous $page value, so the request never
                // carries two page numbers.
                requestGetAll.AddOrUpdateParameter("$page", pagina.ToString(), ParameterType.QueryString);
                // The query-result call returns one page; a null result or null Items ends the
                // loop after this pass.
                paginaRisultati = base.SendRequestForQueryResult<TEntityDto>(requestGetAll);
                if (paginaRisultati?.Items != null)
                {
                    // Ids are added as returned, nulls included, and deduplication is left to the
                    // caller.
                    ids.AddRange(paginaRisultati.Items.Select(x => x.Id));
                }
                // Pages start at 1; for example, 45 rows are read as pages 1, 2 and 3 with 20, 20
                // and 5 items, and the short third page stops the loop.
                pagina++;
            }
            while (paginaRisultati?.Items != null && paginaRisultati.Items.Count() == 20);

            // With exactly 40 rows a third request returns no items and ends the loop, so a full
            // last page always costs one extra request.
            return ids;
        }
    }
}
