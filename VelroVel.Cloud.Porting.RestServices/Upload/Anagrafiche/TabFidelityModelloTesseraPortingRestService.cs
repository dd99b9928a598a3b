/*
 * Ports fidelity card models from a local table to the cloud "/api/FidelitiesTipi" resource. Each
 * post or put on that resource is followed by three dependent records: a montante type, a campaign
 * and an initiative, which the TabFidelityTesserePortingRestService sends. ExecutePorting gathers
 * keys from change tracking or from a configured full-table query and hands each to the base
 * class's ExecuteAction. When the Fidelity_MotoreCalcoloOnline option equals 1, ExecutePorting
 * logs a message and returns at once. Local-to-cloud id mapping, the online lookup by link key,
 * and deletion by link key work the same way as in the other upload services.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using Method = RestSharp.Method;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabFidelityModelloTesseraPortingRestService : PortingUploadRestService
    {

        private readonly TabFidelityModelloTesseraPortingService _tabFidelityModelloTesseraPortingService;
        /// <summary>
        /// A second REST service, built with the same initialization and options, that posts the
        /// montante type, campaign and initiative tied to each card model.
        /// </summary>
        private readonly TabFidelityTesserePortingRestService _tabFidelityTesserePortingRestService;

        public TabFidelityModelloTesseraPortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabFidelityModelloTesseraPortingService = new TabFidelityModelloTesseraPortingService(optionManagerIdentifier);
            _tabFidelityTesserePortingRestService = new TabFidelityTesserePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // An option value of 1 means the card models are not ported at all, in either porting
            // mode.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1)
            {
                WriteDoubleLogInfo("Fidelity_MotoreCalcoloOnline => true ::: Non processo record tabFidelity_ModelloTessera.");
                return null;
            }
            #region Init
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    #region DueToCloud
                    var changeTrackings = ChangeTrackingPortingService.GetChangededTable<TabFidelityModelloTesseraChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is stored on the base class before the loop, and the change list
                    // is returned to the caller.
                    ChangeTrackingTotaleModificheEntita = changeTrackings.Count;

                    foreach (var changeTracking in changeTrackings)
                    {
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper { IntKeys = new int[] { changeTracking.ID } });
                    }
                    return changeTrackings;
                #endregion
                case CloudPortingType.AllTables:
                    #region CloudToDue
                    var tabFidelityModelloTesseraPortingService = new TabFidelityModelloTesseraPortingService(_optionManagerIdentifier);
                    // The query is taken from the AllTables configuration entry whose TabellaDUE
                    // matches the requested table.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var ids = tabFidelityModelloTesseraPortingService.GetAllId(query);

                    foreach (var id in ids)
                    {
                        // Each id goes through as an update ("U"), so the put path runs and falls
                        // back to a post when the record has no cloud id.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
                    #endregion
            }

            #endregion


            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The alternative insert mapping returns one FidelityPorting that bundles the type DTO
            // with the montante, campaign and initiative DTOs.
            var fidelityPortingSave = _tabFidelityModelloTesseraPortingService.FromDbToDtoInsertAlternative(dueKeyWrapper);

            const string resourceUrl = "/api/FidelitiesTipi";
            var request = new RestRequest(resourceUrl, Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(fidelityPortingSave.FidelityTipoDtoSave);

            var fidelityTipoDto = SendRequest<FidelityTipoDto>(request, dueKeyWrapper);
            // The cloud id is saved locally only when the response carries an Id.
            if (fidelityTipoDto != null)
            {
                if (fidelityTipoDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = fidelityTipoDto.Id.Value;
                    _tabFidelityModelloTesseraPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                }
            }

            // The montante and campaign are sent whatever the outcome of the type post. Their
            // returned ids are written into the initiative DTO before it is sent, because the
            // initiative refers to both. The montante id is read with .Value, so that call has to
            // return a value.
            var fidelityTipoMontanteId = _tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave.FidelityTipoMontanteDtoSave);
            var fidelityCampagnaId = _tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = fidelityCampagnaId;
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = fidelityTipoMontanteId.Value;
            _tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);


            return true;
        }

        /// <summary>
        /// The cloud id is resolved locally, then online by link key; if both lookups fail, the
        /// record is posted instead and the method returns the post's result.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var fidelityModelloTesseraId = _tabFidelityModelloTesseraPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (fidelityModelloTesseraId == null)
            {
                fidelityModelloTesseraId = RecuperaIdCloudOnline<FidelityTipoDto>(dueKeyWrapper, "FidelitiesTipi", string.Format(_tabFidelityModelloTesseraPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (fidelityModelloTesseraId == null)
                    return ExecutePost(dueKeyWrapper);

                _tabFidelityModelloTesseraPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var resourceUrl = string.Format("/api/FidelitiesTipi/{0}", fidelityModelloTesseraId);
            // The current remote type is fetched and wrapped in a FidelityPorting, so the update
            // mapping can build every bundled DTO from it and the local row.
            var request = new RestRequest(resourceUrl, Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var fidelityTipoDto = SendRequest<FidelityTipoDto>(request, dueKeyWrapper);
            var fidelityPortingSave = _tabFidelityModelloTesseraPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new FidelityPorting
            {
                FidelityTipoDto = fidelityTipoDto
            });

            resourceUrl = "/api/FidelitiesTipi";
            request = new RestRequest(resourceUrl, Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The id goes in the query string, and only the type DTO is sent in the body of this
            // request.
            request.AddParameter("id", fidelityModelloTesseraId, ParameterType.QueryString);
            request.AddJsonBody(fidelityPortingSave?.FidelityTipoDtoSave);

            SendRequest<FidelityTipoDto>(request, dueKeyWrapper);

            // As in ExecutePost, the dependent records follow in the same order after the type
            // update, and the initiative receives the campaign and montante ids first.
            var fidelityTipoMontanteId = _tabFidelityTesserePortingRestService.PortingFidelityTipoMontante(dueKeyWrapper, fidelityPortingSave?.FidelityTipoMontanteDtoSave);
            var fidelityCampagnaId = _tabFidelityTesserePortingRestService.PortingFidelityCampagna(dueKeyWrapper, fidelityPortingSave?.FidelityCampagnaDtoSave);
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityCampagnaId = fidelityCampagnaId;
            fidelityPortingSave.FidelityIniziativaDtoSave.FidelityTipoMontanteId = fidelityTipoMontanteId.Value;
            _tabFidelityTesserePortingRestService.PortingFidelityIniziativa(dueKeyWrapper, fidelityPortingSave?.FidelityIniziativaDtoSave);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; it is formatted into the link key that the
            // online lookup in ExecutePut also uses.
            int intKey = dueKeyWrapper.IntKeys[0];

            const string resourceUrl = "/api/FidelitiesTipi";
            var request = new RestRequest(resourceUrl, Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabFidelityModelloTesseraPortingService.ChiaveRaccordo, intKey), ParameterType.QueryString);

            // Only the type resource is deleted here; no request is sent for the montante,
            // campaign or initiative.
            SendRequest(request, dueKeyWrapper);
        }
    }
}
