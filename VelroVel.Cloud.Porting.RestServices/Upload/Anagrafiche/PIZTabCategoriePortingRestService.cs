/*
 * Uploads categories from the local database to the cloud REST API. ExecutePorting gathers keys,
 * either from change tracking or from a full id list, and passes each one to the base class's
 * ExecuteAction. ExecutePost creates a category, ExecutePut updates one and ExecuteDelete removes
 * one by its join key. Post and Put both write the category and then its dependent data in a fixed
 * order: restaurant record, graphic objects, the images of those graphic objects, and finally
 * maximum prices. The images need the graphic object ids returned by the step before them. The
 * shared porting service builds every payload from local rows, sometimes with the online record as
 * input, and reads and writes the local-to-cloud id map.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;

using RestSharp;

using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Ports category rows. The overridden Execute methods work on one key at a time, and the
    /// private Porting helpers hold the dependent steps that Post and Put share.
    /// </summary>
    public class PIZTabCategoriePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds request payloads from local rows and reads or stores the cloud id linked to a
        /// local key. It is created once in the constructor and used by every method except the
        /// AllTables branch.
        /// </summary>
        private readonly PIZTabCategoriePortingService _pizTabCategoriePortingService;

        public PIZTabCategoriePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabCategoriePortingService = new PIZTabCategoriePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, VelroVel.Cloud.Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Every changed row is pushed one by one, keyed by its idCategoria. The row
                    // count is stored in ChangeTrackingTotaleModificheEntita before any row is
                    // sent.
                    var categorieList = ChangeTrackingPortingService.GetChangededTable<PIZTabCategorieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = categorieList.Count;                    foreach (var categorie in categorieList)
                    {
                        ExecuteAction(tabellaDue, categorie, new DueKeyWrapper { IntKeys = new int[] { categorie.idCategoria } });
                    }
                    return categorieList;

                case CloudPortingType.AllTables:
                    // The AllTables branch builds its own porting service instance from the base
                    // class's option manager instead of using the field.
                    var pizTabCategoriePortingService = new PIZTabCategoriePortingService(_optionManagerIdentifier);
                    // The query configured for this table limits which ids are sent.
                    var prs = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    // Each id is sent with operation U, so rows are pushed whether or not they
                    // changed. ExecutePut itself falls back to ExecutePost when no cloud id can be
                    // found.
                    foreach (var id in pizTabCategoriePortingService.GetAllId(prs))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    // Only the change-tracking branch returns the processed list. AllTables and
                    // any other porting type return null.
                    break;               
            }


            return null;
        }

        /// <summary>
        /// Creates the category online, then ports its dependent data. An IndexUnique answer means
        /// the API already holds a record with the same unique key. Its id is then stored and the
        /// call becomes a full update through ExecutePut. Returns true on every path that does not
        /// throw, including when the API returns no id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Insert payload: CategoriaDtoSave is the category body and PrezziDue feeds the later
            // price call.
            var request = _pizTabCategoriePortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);

            var executeRequest = new RestRequest("/api/Categorie/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            executeRequest.AddJsonBody(request?.CategoriaDtoSave);
            var result = SendRequestForApiResponse<CategoriaDto>(executeRequest, dueKeyWrapper);

            if (result?.result_code == "IndexUnique")
            {
                // A duplicate answer without an id in data cannot be linked to the local row, so
                // it is raised as an error instead of being ignored.
                if (result == null || result.data == null || !result.data.Id.HasValue)
                {
                    throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                }

                // The returned id is recorded on the wrapper and through AggiornaIdCloudDue before
                // ExecutePut runs the update.
                dueKeyWrapper.IdCloud = result.data.Id.Value;
                _pizTabCategoriePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                ExecutePut(dueKeyWrapper);

                return true;

            }
            
            if (result?.data?.Id != null)
            {
                dueKeyWrapper.IdCloud = result.data.Id.Value;
                _pizTabCategoriePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                // The order matters here. PortingOggettoGrafico returns the graphic object ids and
                // device types that PortingImmagine attaches images to, and a null list makes
                // PortingImmagine do nothing.
                PortingCategoriaRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);
                var lstOggettiGraficiDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);

                PortingImmagine(dueKeyWrapper, lstOggettiGraficiDispositivoType);

                // Initialises maximum prices for the new category id. RestSharp's Timeout is in
                // milliseconds, so 120000 means two minutes, as on every request in this class.
                var executeRequestPrezzo = new RestRequest($"api/Listini/Inizializza/PrezziMassimi/ChangeTracking?categoriaId={dueKeyWrapper.IdCloud}", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                executeRequestPrezzo.AddJsonBody(request.PrezziDue);
                try
                {
                    SendSimpleRequest<string>(executeRequestPrezzo);
                }
                catch (Exception ex) when (ex.Message.Contains("NotFoundCategoria"))
                {
                    return true;
                }


            }

            return true;
        }

        /// <summary>
        /// Updates the category. The cloud id comes from the local map, or failing that from an
        /// online lookup by join key. If neither finds one, the record is created through
        /// ExecutePost instead.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _pizTabCategoriePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // The join key is ChiaveRaccordo used as a format string and filled with the first
                // int key, so IntKeys must have at least one element.
                idCloud = RecuperaIdCloudOnline<CategoriaDto>(dueKeyWrapper, "Categorie/Retail", string.Format(_pizTabCategoriePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null) return ExecutePost(dueKeyWrapper);

                // A cloud id found online is written back through AggiornaIdCloudDue.
                _pizTabCategoriePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            #region Categoria


            // The current online category is fetched first and handed to
            // FromDbToDtoUpdateAlternative, so the payload builder gets the online record as
            // input.
            var request = new RestRequest($"/api/Categorie/Retail/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            var categoriaOnline = SendRequest<CategoriaDto>(request, dueKeyWrapper);

            var dtoSave = _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new CategoriaPorting { CategoriaDto = categoriaOnline });

            request = new RestRequest($"/api/Categorie/Retail/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Only CategoriaDtoSave goes in the PUT body. PrezziDue from the same payload is sent
            // separately below.
            request.AddJsonBody(dtoSave.CategoriaDtoSave);
            SendRequest<CategoriaDto>(request, dueKeyWrapper);

            // The same dependent steps, in the same order, as in ExecutePost.
            PortingCategoriaRistorazione(dueKeyWrapper, idCloud);

            var lstOggettiGraficiDispositivoType = PortingOggettoGrafico(dueKeyWrapper, idCloud);


            PortingImmagine(dueKeyWrapper, lstOggettiGraficiDispositivoType);

            var executeRequestPrezzo = new RestRequest($"api/Listini/Inizializza/PrezziMassimi/ChangeTracking?categoriaId={idCloud}", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Here the prices come from the update payload, not from an insert payload.
            executeRequestPrezzo.AddJsonBody(dtoSave.PrezziDue);

            try
            {
                SendSimpleRequest<string>(executeRequestPrezzo);
            }
            catch (Exception ex) when (ex.Message.Contains("NotFoundCategoria"))
            {
                return true;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Deletes by join key rather than by cloud id, so it does not need a stored cloud id. It
        /// requires at least one int key.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var IntKey = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Categorie/Retail", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabCategoriePortingService.ChiaveRaccordo, IntKey), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// For each graphic object ported for the category, looks up its online image and updates
        /// it with PUT, or creates one with POST when none exists. Images belong to the
        /// OggettoGrafico entity, with the graphic object id as record id, not the category id.
        /// </summary>
        private void PortingImmagine(DueKeyWrapper dueKeyWrapper, List<OggettoGraficoDispositivoTypeObject> lstOggettiGraficiDispositivoType)
        {
            if (lstOggettiGraficiDispositivoType == null)
            {
                return;
            }

            // The OggettoGrafico entity must be present in EntitaDto, since its Id is used both in
            // the filter and in the payload.
            var entita = _optionManagerIdentifier?.EntitaDto.FirstOrDefault(x => x.Codice == "OggettoGrafico");
            foreach (var oggettiGraficiDispositivoType in lstOggettiGraficiDispositivoType)
            {
                var getImmagine = new RestRequest("/api/Immagini", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // Filters by entity, graphic object id and image type 1. A page size of 1 keeps
                // only the first match.
                getImmagine.AddOrUpdateParameter("$filter", $"EntitaId EqualTo ('{entita.Id}') And " +
                        $"RecordId EqualTo ('{oggettiGraficiDispositivoType.OggettoGraficoId}') And " +
                        "ImmagineType EqualTo ('1')", ParameterType.QueryString);
                getImmagine.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                getImmagine.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                var result = SendRequestForQueryResult<ImmagineDto>(getImmagine);
                var immagine = result?.Items?.FirstOrDefault();
                if (immagine != null)
                {
                    // Totem devices use the separate totem image fields, and every other device
                    // type uses the main image fields. The online image is passed in the matching
                    // slot.
                    var getPortingSave = oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem ? _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new CategoriaPorting { ImmagineTotemDto = immagine }) : _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new CategoriaPorting { ImmagineDto = immagine });
                    // Skips the device when it is SelfOrderApp or EasyPosMobileApp, or when the
                    // payload for its slot is left at defaults (EntitaId 0, RecordId 0,
                    // Non_Definita). For example, PuntoCassa with ImmagineDtoSave at those
                    // defaults sends nothing. A device type other than these four is never
                    // skipped.
                    if (!(oggettiGraficiDispositivoType.DispositivoType == DispositivoType.SelfOrderApp || oggettiGraficiDispositivoType.DispositivoType == DispositivoType.EasyPosMobileApp || (getPortingSave.ImmagineDtoSave.EntitaId == 0 && getPortingSave.ImmagineDtoSave.RecordId == 0 && getPortingSave.ImmagineDtoSave.ImmagineType == ImmagineType.Non_Definita && oggettiGraficiDispositivoType.DispositivoType == DispositivoType.PuntoCassa) || (getPortingSave.ImmagineTotemDtoSave.EntitaId == 0 && getPortingSave.ImmagineTotemDtoSave.RecordId == 0 && getPortingSave.ImmagineTotemDtoSave.ImmagineType == ImmagineType.Non_Definita && oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem)))
                    {
                        // Entity and record ids are overwritten so the image points at the graphic
                        // object, whatever the payload builder set there.
                        if (oggettiGraficiDispositivoType.DispositivoType != DispositivoType.Totem)
                        {
                            getPortingSave.ImmagineDtoSave.EntitaId = entita.Id.Value;
                            getPortingSave.ImmagineDtoSave.RecordId = oggettiGraficiDispositivoType.OggettoGraficoId;
                        }
                        else
                        {
                            getPortingSave.ImmagineTotemDtoSave.EntitaId = entita.Id.Value;
                            getPortingSave.ImmagineTotemDtoSave.RecordId = oggettiGraficiDispositivoType.OggettoGraficoId;

                        }
                        // Updates in place, addressed by the online image id.
                        var executeRequestImmagine = new RestRequest($"/api/Immagini/{immagine.Id}", Method.PUT)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        if (oggettiGraficiDispositivoType.DispositivoType != DispositivoType.Totem)
                        {
                            executeRequestImmagine.AddJsonBody(getPortingSave.ImmagineDtoSave);
                        }
                        else
                        {
                            executeRequestImmagine.AddJsonBody(getPortingSave.ImmagineTotemDtoSave);

                        }
                        SendRequest<ImmagineDto>(executeRequestImmagine, dueKeyWrapper);
                    }


                }
                else
                {
                    // With no online image, the payload is built from local data only and, unless
                    // skipped, posted as a new image.
                    var getPortingSave = _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
                    // Same skip rule as above. Because && binds tighter than ||, the missing inner
                    // brackets do not change its meaning.
                    if (!(oggettiGraficiDispositivoType.DispositivoType == DispositivoType.SelfOrderApp || oggettiGraficiDispositivoType.DispositivoType == DispositivoType.EasyPosMobileApp || getPortingSave.ImmagineDtoSave.EntitaId == 0 && getPortingSave.ImmagineDtoSave.RecordId == 0 && getPortingSave.ImmagineDtoSave.ImmagineType == ImmagineType.Non_Definita && oggettiGraficiDispositivoType.DispositivoType == DispositivoType.PuntoCassa ||
                        getPortingSave.ImmagineTotemDtoSave.EntitaId == 0 && getPortingSave.ImmagineTotemDtoSave.RecordId == 0 && getPortingSave.ImmagineTotemDtoSave.ImmagineType == ImmagineType.Non_Definita && oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem))
                    {
                        if (oggettiGraficiDispositivoType.DispositivoType != DispositivoType.Totem)
                        {
                            getPortingSave.ImmagineDtoSave.EntitaId = entita.Id.Value;
                            getPortingSave.ImmagineDtoSave.RecordId = oggettiGraficiDispositivoType.OggettoGraficoId;
                        }
                        else
                        {
                            getPortingSave.ImmagineTotemDtoSave.EntitaId = entita.Id.Value;
                            getPortingSave.ImmagineTotemDtoSave.RecordId = oggettiGraficiDispositivoType.OggettoGraficoId;

                        }
                        var executeRequestImmagine = new RestRequest("/api/Immagini", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        if (oggettiGraficiDispositivoType.DispositivoType != DispositivoType.Totem)
                        {
                            executeRequestImmagine.AddJsonBody(getPortingSave.ImmagineDtoSave);
                        }
                        else
                        {
                            executeRequestImmagine.AddJsonBody(getPortingSave.ImmagineTotemDtoSave);

                        }
                        SendRequest<ImmagineDto>(executeRequestImmagine, dueKeyWrapper);
                    }

                }

            }

        }

        /// <summary>
        /// Pairs each graphic object payload with an online object of the same device type for this
        /// category. A paired object is updated with PUT and an unpaired one is posted as new.
        /// Returns the ids and device types of objects the API confirmed with an id. Returns null
        /// when the query yields no item list or when any payload has an empty Descrizione.
        /// </summary>
        private List<OggettoGraficoDispositivoTypeObject> PortingOggettoGrafico(DueKeyWrapper dueKeyWrapper, long? idCloudCategoria)
        {
            // Graphic objects hang off the CategoriaRetail entity, with the category's cloud id as
            // record id.
            var entita = _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "CategoriaRetail");
            #region OggettiGrafici

            var executeRequestForQueryResult = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            executeRequestForQueryResult.AddOrUpdateParameter("$filter", $"RecordId EqualTo ('{idCloudCategoria}') And " +
                    $"EntitaId EqualTo ('{entita.Id}')", ParameterType.QueryString);
            // Only the first page of 10 online objects is read, so the pairing sees at most ten of
            // them.
            executeRequestForQueryResult.AddOrUpdateParameter("$pagesize", "10", ParameterType.QueryString);
            executeRequestForQueryResult.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var resultOggettiGrafici = SendRequestForQueryResult<OggettoGraficoDto>(executeRequestForQueryResult);

            var lstOggettiGrafici = resultOggettiGrafici?.Items?.ToList();
            if (lstOggettiGrafici != null)
            {
                // The online objects are handed to the payload builder, which returns the save
                // DTOs to send.
                var portingOggettiGrafici = _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new CategoriaPorting { OggettiGraficiDto = lstOggettiGrafici });

                var lstOggettiGraficiDispositivoType = new List<OggettoGraficoDispositivoTypeObject>();

                // A null builder result gives an empty list rather than null.
                if (portingOggettiGrafici != null)
                {

                    foreach (var oggettiGraficiDtoSave in portingOggettiGrafici.OggettiGraficiDtoSave)
                    {
                        if (lstOggettiGrafici.Any(x => x.DispositivoType == oggettiGraficiDtoSave?.DispositivoType))
                        {
                            // An empty Descrizione aborts the whole method with null, even after
                            // earlier objects were sent, so PortingImmagine then ports no images.
                            // With three payloads and the second one blank, the first is already
                            // saved but no image step follows.
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                            {
                                return null;
                            }

                            oggettiGraficiDtoSave.RecordId = idCloudCategoria.Value;
                            oggettiGraficiDtoSave.EntitaId = entita.Id.Value;

                            // If several online objects share the device type, the first one is
                            // the one updated.
                            var idOggettiGraficiUpdate = lstOggettiGrafici.FirstOrDefault(x => x.DispositivoType == oggettiGraficiDtoSave.DispositivoType).Id;

                            var executeRequestOggettigGraficiUpdate = new RestRequest($"/api/OggettiGrafici/{idOggettiGraficiUpdate}", Method.PUT)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };

                            executeRequestOggettigGraficiUpdate.AddJsonBody(oggettiGraficiDtoSave);
                            var ogg = SendRequest<OggettoGraficoDto>(executeRequestOggettigGraficiUpdate, dueKeyWrapper);
                            // Only a response carrying an id is added, because PortingImmagine
                            // uses that id as the image's record id.
                            if (ogg != null && ogg.Id.HasValue)
                            {
                                var oggTotemObj = new OggettoGraficoDispositivoTypeObject();
                                oggTotemObj.OggettoGraficoId = ogg.Id.Value;
                                // A null device type becomes the enum's default value.
                                oggTotemObj.DispositivoType = oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault();
                                lstOggettiGraficiDispositivoType.Add(oggTotemObj);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                            {
                                return null;
                            }

                            oggettiGraficiDtoSave.RecordId = idCloudCategoria.Value;
                            oggettiGraficiDtoSave.EntitaId = entita.Id.Value;

                            var executeRequestOggettiGrafici = new RestRequest("/api/OggettiGrafici", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };

                            executeRequestOggettiGrafici.AddJsonBody(oggettiGraficiDtoSave);
                            var ogg = SendRequest<OggettoGraficoDto>(executeRequestOggettiGrafici, dueKeyWrapper);
                            if (ogg != null && ogg.Id.HasValue)
                            {
                                var oggTotemObj = new OggettoGraficoDispositivoTypeObject();
                                oggTotemObj.OggettoGraficoId = ogg.Id.Value;
                                oggTotemObj.DispositivoType = oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault();
                                lstOggettiGraficiDispositivoType.Add(oggTotemObj);
                            }

                        }


                    }
                }

                return lstOggettiGraficiDispositivoType;

            }

            return null;
            #endregion
        }

        /// <summary>
        /// Runs only for restaurant databases. Keeps a restaurant record for the category online,
        /// found by CategoriaId: it updates the first match or posts a new record. Does nothing for
        /// other databases or when the cloud id is null.
        /// </summary>
        private void PortingCategoriaRistorazione(DueKeyWrapper dueKeyWrapper, long? idCloudCategoria)
        {
            if (!_optionManagerIdentifier.IsRistorazioneDb)
            {
                return;
            }
            if (idCloudCategoria == null)
            {
                return;
            }



            var request = new RestRequest("/api/CategorieRistorazione/Pietanze", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Page size 1: if more than one record has this CategoriaId, only the first one is
            // updated.
            request.AddOrUpdateParameter("$filter", $"CategoriaId EqualTo ('{idCloudCategoria}')", ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);


            var result = SendRequestForQueryResult<CategoriaRistorazioneDto>(request);
            var onlineSingleData = result?.Items?.FirstOrDefault();
            if (onlineSingleData != null)
            {
                var portingSave = _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new CategoriaPorting { CategoriaRistorazioneDto = onlineSingleData });
                // CategoriaId is set to the category's cloud id so the record stays linked to it,
                // whatever the builder produced.
                portingSave.CategoriaRistorazioneDtoSave.CategoriaId = idCloudCategoria.Value;

                var executeRequestUpdate1 = new RestRequest($"/api/CategorieRistorazione/Pietanze/{onlineSingleData.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                executeRequestUpdate1.AddJsonBody(portingSave.CategoriaRistorazioneDtoSave);

                SendRequest<CategoriaRistorazioneDto>(executeRequestUpdate1, dueKeyWrapper);

            }
            else
            {
                // With no online record, the payload is built from local data only and posted as
                // new.
                var getPortingSave = _pizTabCategoriePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
                getPortingSave.CategoriaRistorazioneDtoSave.CategoriaId = idCloudCategoria.Value;

                var executeRequestInsert1 = new RestRequest("/api/CategorieRistorazione/Pietanze", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                executeRequestInsert1.AddJsonBody(getPortingSave.CategoriaRistorazioneDtoSave);

                SendRequest<CategoriaRistorazioneDto>(executeRequestInsert1, dueKeyWrapper);

            }


        }

        /// <summary>
        /// Imports a single category on demand. It reads the category's change-tracking rows
        /// filtered by idCategoria and runs ExecuteAction on the first row only, carrying over the
        /// caller's porting type. Returns true even when no row is found.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var idCategoria = dueKeyWrapper.IntKeys[0];
            var categorieList = ChangeTrackingPortingService.GetChangededTable<PIZTabCategorieChangeTracking>("PIZ_tabCategorie", $"idCategoria = {idCategoria}");

            if (categorieList != null && categorieList.Any())
            {
                foreach (var categorie in categorieList)
                {
                    ExecuteAction("PIZ_tabCategorie", categorie, new DueKeyWrapper
                    {
                        IntKeys = new int[] { categorie.idCategoria },
                        CloudPortingType = dueKeyWrapper.CloudPortingType
                    });
                    // The break stops after the first row, so at most one action runs per call.
                    break;
                }

            }

            return true;
        }
    }
}
