/*
 * Ports menu header rows from the DUE tables to the cloud daily-menu REST API, then syncs the
 * graphic objects attached to each menu. ExecutePorting chooses the keys, either from change
 * tracking or from a configured id query, and passes each one, with its change record, to the base
 * ExecuteAction. The overrides here handle post, put and delete for one key at a time, and all of
 * them use the shared porting service to read and map the data. Put resolves the cloud id first
 * locally and then online, and falls back to Post when neither lookup finds one. Post and Put both
 * end with PortingOggettoGrafico.
 */
using RestSharp;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabTestateStampaMenuPortingRestService
        : PortingUploadRestService
    {
        /// <summary>
        /// Reads DUE data, maps it to cloud DTOs and writes the cloud id back to DUE; it is built
        /// once in the constructor and used by all the REST methods.
        /// </summary>
        private readonly PIZTabTestateStampaMenuPortingService _pizTabTestateStampaMenuPortingService;

        public PIZTabTestateStampaMenuPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabTestateStampaMenuPortingService = new PIZTabTestateStampaMenuPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Gets the changed rows of the given DUE table; their count is stored as the
                    // total of changed entities.
                    var changeTrackingList = ChangeTrackingPortingService.GetChangededTable<PIZTabTestateStampaMenuChangeTracking>(tabellaDue);
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;

                    foreach (var item in changeTrackingList)
                    {
                        // se non ha nelle config dell'ottica il codice voluto non prenderle
                        if (!_optionManagerIdentifier.MenuPagineTestateIds.Contains(item.idTestata))
                            ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new[] { item.idTestata } });
                    }

                    // Only this branch returns data; the AllTables branch and any other porting
                    // type fall through and return null.
                    return changeTrackingList;
                case CloudPortingType.AllTables:
                    var pizTabTestateStampaMenuPortingService = new PIZTabTestateStampaMenuPortingService(_optionManagerIdentifier);

                    // Takes the query from the AllTables config entry whose TabellaDUE matches; a
                    // missing config or entry gives null, and that null is passed to GetAllId
                    // unchanged.
                    var queryID = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    var ids = pizTabTestateStampaMenuPortingService.GetAllId(queryID);
                    foreach (var id in ids)
                    {
                        // Each id gets a synthetic change record with operation "U", so a full run
                        // treats every row as an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
            }

            return null;
        }

        #region Rest

        // se il false l'esecuzione si interrompe
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the save DTOs from the DUE row identified by the key.
            var menuPortingSave = _pizTabTestateStampaMenuPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
            var restRequestID = new RestRequest("/api/MenusRistorazione/MenusDelGiorno", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Only the MenuRistorazioneDtoSave part is posted; the graphic objects are sent
            // separately afterwards.
            restRequestID.AddJsonBody(menuPortingSave?.MenuRistorazioneDtoSave);
            var dto = SendRequest<MenuRistorazioneDto>(restRequestID, dueKeyWrapper);

            if (dto != null)
            {
                // When the cloud returns an id, it is stored in the wrapper and written back to
                // DUE so that later puts can find it locally. The graphic objects are then synced
                // for that menu. The method returns true whether or not an id came back.
                if (dto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = dto.Id.Value;
                    this._pizTabTestateStampaMenuPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud, menuPortingSave.MenuRistorazioneDtoSave.MenuRistorazionePrezzoType);
                }
            }

            return true;
        }

        // se il false l'esecuzione si interrompe
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First lookup: the cloud id already stored in DUE for this key.
            var idCloud = _pizTabTestateStampaMenuPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // Second lookup: searches the cloud by link key, which is the ChiaveRaccordo
                // format filled with the header id from IntKeys[0].
                idCloud = RecuperaIdCloudOnline<MenuRistorazioneDto>(
                    dueKeyWrapper,
                    "MenusRistorazione/MenusDelGiorno",
                    string.Format(_pizTabTestateStampaMenuPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!idCloud.HasValue)
                {
                    // The menu exists neither locally nor in the cloud, so it is created, and the
                    // result of the post is returned.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    this._pizTabTestateStampaMenuPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }


            var restRequestIID = new RestRequest($"/api/MenusRistorazione/MenusDelGiorno/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud menu is fetched first, so the update mapping starts from the cloud
            // state and applies the DUE values on top of it.
            var menuCloud = SendRequest<MenuRistorazioneDto>(restRequestIID, dueKeyWrapper);
            var savePorting = this._pizTabTestateStampaMenuPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                new MenuRistorazionePorting { MenuRistorazioneDto = menuCloud });

            var restRequest = new RestRequest($"/api/MenusRistorazione/MenusDelGiorno/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            restRequest.AddJsonBody(savePorting?.MenuRistorazioneDtoSave);
            SendRequest<MenuRistorazioneDto>(restRequest, dueKeyWrapper);

            // idCloud is non-null here, because every path without an id has already returned
            // through ExecutePost.
            PortingOggettoGrafico(dueKeyWrapper, idCloud, savePorting.MenuRistorazioneDtoSave.MenuRistorazionePrezzoType);

            return true;
        }

        // se la risposta non è positiva l'esecuzione si interrompe
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idTestata = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/MenusRistorazione/MenusDelGiorno", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Delete addresses the menu by link key instead of cloud id, so it works even when no
            // cloud id was ever stored in DUE.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_pizTabTestateStampaMenuPortingService.ChiaveRaccordo, idTestata), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        #endregion Rest


        /// <summary>
        /// Syncs the graphic objects of a cloud menu. It loads the ones already linked to the
        /// menu's record and entity, maps the DUE values onto them, then updates each object whose
        /// device type already exists and creates the rest.
        /// </summary>
        private void PortingOggettoGrafico(DueKeyWrapper dueKeyWrapper, long? idCloudMenu, MenuRistorazionePrezzoType menuRistorazionePrezzoType)
        {
            // The entity is the daily menu by default, or the menu page entity when the price type
            // is MenuPagina. A missing entity leaves entitaDto null, and the filter then uses an
            // empty EntitaId.
            var entitaDto = _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "MenuRistorazioneDelGiorno");

            if (menuRistorazionePrezzoType == MenuRistorazionePrezzoType.MenuPagina)
            {
                entitaDto = _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "MenuRistorazionePagina");
            }

            var oggettoGraficoGET = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Limits the query to objects linked to this menu record and entity; only the first
            // page of ten results is read.
            oggettoGraficoGET.AddOrUpdateParameter("$filter", $"RecordId EqualTo ('{idCloudMenu}') And " +
                                                              $"EntitaId EqualTo ('{entitaDto?.Id}')", ParameterType.QueryString);
            oggettoGraficoGET.AddOrUpdateParameter("$pagesize", "10", ParameterType.QueryString);
            oggettoGraficoGET.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var query = SendRequestForQueryResult<OggettoGraficoDto>(oggettoGraficoGET);
            var oggettiGraficiCloud = query?.Items?.ToList();

            if (oggettiGraficiCloud != null)
            {
                // The cloud objects are passed in so that the mapping can return save DTOs built
                // from them and from the DUE data.
                var savePorting = _pizTabTestateStampaMenuPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new MenuRistorazionePorting { OggettiGraficiDto = oggettiGraficiCloud });

                if (savePorting != null)
                {
                    foreach (OggettoGraficoDtoSave oggettiGraficiDtoSave in savePorting.OggettiGraficiDtoSave)
                    {
                        // Device type is the matching key: an existing cloud object of the same
                        // type gets a PUT to its id, and any other type gets a POST.
                        if (oggettiGraficiCloud.Any(x => x.DispositivoType == oggettiGraficiDtoSave?.DispositivoType))
                        {
                            if(string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione)) 
                                return;

                            // The casts assume both ids are set; the callers pass either the id
                            // the cloud returned or the id resolved in ExecutePut.
                            oggettiGraficiDtoSave.RecordId = (long)idCloudMenu;
                            oggettiGraficiDtoSave.EntitaId = (long)entitaDto.Id;

                            // Takes the first cloud object of the same device type, which the Any
                            // check above has shown to exist.
                            var id = oggettiGraficiCloud.FirstOrDefault(x => x.DispositivoType == oggettiGraficiDtoSave.DispositivoType)?.Id;

                            oggettoGraficoGET = new RestRequest($"/api/OggettiGrafici/{id}", Method.PUT)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };

                            oggettoGraficoGET.AddJsonBody(oggettiGraficiDtoSave);
                            SendRequest<OggettoGraficoDto>(oggettoGraficoGET, dueKeyWrapper);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                                return;

                            oggettiGraficiDtoSave.RecordId = (long)idCloudMenu;
                            oggettiGraficiDtoSave.EntitaId = (long)entitaDto.Id;

                            oggettoGraficoGET = new RestRequest($"/api/OggettiGrafici", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };

                            oggettoGraficoGET.AddJsonBody(oggettiGraficiDtoSave);
                            SendRequest<OggettoGraficoDto>(oggettoGraficoGET, dueKeyWrapper);
                        }
                    }
                }
            }
        }
    }
}
