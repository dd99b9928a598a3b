/*
 * Uploads fidelity transaction rows from the local database to the cloud REST endpoint
 * /api/FidelitiesTransazioni. ExecutePorting picks rows from change tracking or from a configured
 * query and passes each one to the base class's ExecuteAction along with a key wrapper.
 * ExecutePost and ExecutePut build DTOs through the porting service. They then push the
 * FidelityTipoMontante, FidelityCampagna, FidelityIniziativa and FidelityMontante records through
 * the tessere REST service, feeding each returned id into the next DTO that depends on it. Porting
 * is skipped entirely when the Fidelity_MotoreCalcoloOnline option equals 1.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTransazione;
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
    public class TabFidelityTransazioniPortingRestService: PortingUploadRestService
    {
        /// <summary>
        /// Reads local rows, builds the DTO bundle and writes the cloud id back to the local
        /// database.
        /// </summary>
        private readonly TabFidelityTransazioniPortingService _tabFidelityTransazioniPortingService; 
        /// <summary>
        /// Ports the related records; its Porting* methods return the cloud ids that later DTOs
        /// depend on.
        /// </summary>
        private readonly TabFidelityTesserePortingRestService _tabFidelityTesserePortingRestService;
        public TabFidelityTransazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier):base(inizializzazioneServiceInstance,optionManagerIdentifier)
        {
            _tabFidelityTransazioniPortingService = new TabFidelityTransazioniPortingService(optionManagerIdentifier);
            _tabFidelityTesserePortingRestService = new TabFidelityTesserePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            // With the option at 1, nothing is processed and null is returned, so the caller gets
            // no change list.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1)
            {
                WriteDoubleLogInfo($"Fidelity_MotoreCalcoloOnline => true ::: Non processo record tabFidelity_Transazioni." );
                return null;
            }
            switch (cloudPortingType)
            {
                #region UPDATE
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    var changes = ChangeTrackingPortingService.GetChangededTable<TabFidelityTransazioniChangeTracking>(tabellaDue, Core.FwkEnumeratori.CloudPortingType.ChangeTracking);
                    // The total is recorded before the loop, so it counts every tracked change,
                    // including those that later fail.
                    ChangeTrackingTotaleModificheEntita = Convert.ToInt64(changes.Count);
                    foreach (var item in changes)
                    {
                        // Each change is keyed by its single integer ID.
                        ExecuteAction(tabellaDue, item , new DueKeyWrapper()
                        {
                            IntKeys = new int[] { item.ID }
                        });
                    }
                    // Only this branch returns the change list; AllTables and any other type fall
                    // through to return null.
                    return changes;
                #endregion
                #region INSERT

                case Core.FwkEnumeratori.CloudPortingType.AllTables:
                    TabFidelityTransazioniPortingService tabFidelityTransazioniPortingService = new TabFidelityTransazioniPortingService(_optionManagerIdentifier);
                    // The query is the one configured for this table in AllTables_PortingTables; a
                    // missing option manager or table config yields a null query.
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var iterationId in tabFidelityTransazioniPortingService.GetAllId(query))
                    {
                        // Every id is sent as an update whether or not it exists in the cloud.
                        // ExecutePut posts instead when no cloud id is stored.
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U",//questo postera il record sul cloud
                        }, iterationId);
                    }
                    break;
                    #endregion
            }
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // A null FidelityPorting is passed because a new record has no cloud state to merge
            // with.
            var fidelity = _tabFidelityTransazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper, (FidelityPorting)null);
            // Rows whose card is missing locally are discarded, and default here means false.
            if (!fidelity.IsEsisteTessera)
            {
                WriteDoubleLogInfo($"TESSERA NON PRESENTE SUL DUE. SCARTO IL RECORD.");
                return default;
            }

            RestRequest request = new RestRequest("/api/FidelitiesTransazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            // Order matters: FidelityIniziativa needs the TipoMontante and Campagna ids, and both
            // the Montante and the transaction need the Iniziativa id.
            var idFidelityTipoMontante = _tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelity.FidelityTipoMontanteDtoSave);
            var idFidelityCampagna = _tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelity?.FidelityCampagnaDtoSave);

            fidelity.FidelityIniziativaDtoSave.FidelityCampagnaId = idFidelityCampagna;
            fidelity.FidelityIniziativaDtoSave.FidelityTipoMontanteId = idFidelityTipoMontante.Value;

            var idFidelityIniziativa = _tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelity?.FidelityIniziativaDtoSave);

            // The Montante takes the transaction's FidelityId, or 0 when that is null.
            fidelity.FidelityMontanteDtoSave.FidelityId = fidelity?.FidelityTransazioneDtoSave.FidelityId ?? 0;
            fidelity.FidelityMontanteDtoSave.FidelityIniziativaId = idFidelityIniziativa.Value;

            _tabFidelityTesserePortingRestService.PortingFidelityMontante(dueKeyWrapper, fidelity?.FidelityMontanteDtoSave);

            fidelity.FidelityTransazioneDtoSave.FidelityIniziativaId = idFidelityIniziativa.Value;

            request.AddJsonBody(fidelity?.FidelityTransazioneDtoSave);
            // When the response carries an id, it is stored locally so later updates go through
            // ExecutePut. True is returned even if the response is null.
            var rs = SendRequest<FidelityTransazioneDto>(request, dueKeyWrapper);
            if (rs != null)
            {
                if (rs.Id != null)
                {
                    dueKeyWrapper.IdCloud = rs.Id.Value;
                    _tabFidelityTransazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // No stored cloud id means the row was never uploaded, so it is posted instead.
            long? idCloud = _tabFidelityTransazioniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud copy is fetched first so the update DTO is built against it.
            RestRequest request = new RestRequest($"/api/FidelitiesTransazioni/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            var fidelityTransazioneCloud = SendRequest<FidelityTransazioneDto>(request, dueKeyWrapper);

            var fidelity = _tabFidelityTransazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new FidelityPorting()
            { FidelityTransazioneDto = fidelityTransazioneCloud });

            // This check comes after the GET, so a discarded row still costs one cloud request.
            if (!fidelity.IsEsisteTessera)
            {
                WriteDoubleLogInfo($"TESSERA NON PRESENTE SUL DUE. SCARTO IL RECORD.");
                return default;
            }

            request = new RestRequest("/api/FidelitiesTransazioni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The cloud id travels as a query parameter, and the DTO is sent in the body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);

            request.AddJsonBody(fidelity?.FidelityTransazioneDtoSave);

            // Unlike in ExecutePost, the transaction is sent before its related records are
            // ported. Its FidelityIniziativaId is therefore whatever the porting service set, and
            // the response is ignored.
            SendRequest<FidelityTransazioneDto>(request, dueKeyWrapper);

            var idFidelityTipoMontante = _tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelity.FidelityTipoMontanteDtoSave);
            var idFidelityCampagna = _tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelity?.FidelityCampagnaDtoSave);

            fidelity.FidelityIniziativaDtoSave.FidelityCampagnaId = idFidelityCampagna;
            fidelity.FidelityIniziativaDtoSave.FidelityTipoMontanteId = idFidelityTipoMontante.Value;

            var idFidelityIniziativa = _tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelity?.FidelityIniziativaDtoSave);

            // The same dependency order as in ExecutePost applies here, with FidelityId falling
            // back to 0.
            fidelity.FidelityMontanteDtoSave.FidelityId = fidelity?.FidelityTransazioneDtoSave.FidelityId ?? 0;
            fidelity.FidelityMontanteDtoSave.FidelityIniziativaId = idFidelityIniziativa.Value;

            _tabFidelityTesserePortingRestService.PortingFidelityMontante(dueKeyWrapper, fidelity?.FidelityMontanteDtoSave);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first integer key identifies the row, so no local cloud-id lookup is needed for
            // deletion.
            int chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest("/api/FidelitiesTransazioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The key is formatted with the service's ChiaveRaccordo pattern, and the cloud
            // resolves the record by that value rather than by its id.
            request.AddParameter("chiaveRaccordo", string.Format(_tabFidelityTransazioniPortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
