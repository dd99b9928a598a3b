/*
 * Pushes a local variation-type record to the cloud REST API as a retail category, then syncs
 * three things tied to it: its restaurant-category record, its per-device graphic objects and
 * their images. ExecutePost creates the category. ExecutePut resolves the cloud id (first from the
 * local mapping, then online by linking key), falling back to ExecutePost, then fetches, merges
 * and PUTs the category. Both then run PortingArticoloRistorazione, PortingOggettoGrafico and
 * PortingImmagine in that order, because the image step needs the graphic-object ids the graphic
 * step returns. ExecutePorting and ExecuteImportEntity feed keys into ExecuteAction, either from
 * change tracking or from a full-table query.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;


namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Upload REST service for the PIZ_tabTipoVariazioni table; each local row is identified by the
    /// first integer key of a DueKeyWrapper and maps to one cloud category under
    /// /api/Categorie/Retail.
    /// </summary>
    public class PIZTabTipoVariazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Converts database rows into save DTOs, merging them onto server copies when given, and
        /// reads or writes the locally stored cloud id for a key.
        /// </summary>
        private readonly PIZTabTipoVariazioniPortingService _pizTabTipoVariazioniPortingService;

        public PIZTabTipoVariazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier
        ) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Built only from the option manager identifier, independently of the services the
            // base class receives.
            this._pizTabTipoVariazioniPortingService = new PIZTabTipoVariazioniPortingService( optionManagerIdentifier);
        }

        /// <summary>
        /// Creates the category in the cloud, then syncs its dependent records; it is also the
        /// fallback ExecutePut uses when no cloud id can be found.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert payload purely from the local row, since there is no server copy
            // to merge onto.
            var categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);

            // Every request in this class uses a 120000 ms (two minute) timeout and the shared
            // Newtonsoft serializer.
            var restRequest = new RestRequest("/api/Categorie/Retail", Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(categoriaPortingSave?.CategoriaDtoSave);

            // The wrapper is passed so the base class can associate the call with this record.
            var responseCategoria = base.SendRequest<CategoriaDto>(restRequest, dueKeyWrapper);

            if (responseCategoria != null)
            {
                // Dependent records are synced only when the cloud returns an id; otherwise
                // nothing else happens and the method still returns true.
                if (responseCategoria.Id.HasValue)
                {
                    // The id is stored both on the wrapper and in the local mapping, so the calls
                    // below and later ExecutePut runs can use it.
                    dueKeyWrapper.IdCloud = responseCategoria.Id.Value;
                    _pizTabTipoVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    // Restaurant data runs first; it does nothing unless the database is a
                    // restaurant one.
                    PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);

                    // The returned graphic-object ids and device types are what PortingImmagine
                    // attaches images to, so this order must be kept.
                    var lstOggettiGraficiDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                    PortingImmagine(dueKeyWrapper, lstOggettiGraficiDispositivoType);
                }
            }

            // Reports success even when the response was null or had no id.
            return true;
        }

        /// <summary>
        /// Updates the cloud category for the row, resolving its cloud id first; if none exists
        /// anywhere it delegates to ExecutePost.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First looks in the local mapping of table key to cloud id.
            var categoriaIdCloud = _pizTabTipoVariazioniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!categoriaIdCloud.HasValue)
            {
                // Not mapped locally: searches the cloud by linking key, built by substituting the
                // first integer key into the service's ChiaveRaccordo format.
                categoriaIdCloud = RecuperaIdCloudOnline<CategoriaDto>(dueKeyWrapper, "Categorie/Retail",
                    string.Format(_pizTabTipoVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!categoriaIdCloud.HasValue)
                {
                    // Not found online either, so the category is created instead of updated.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // Found online, so the mapping is saved locally via the porting service to
                    // skip the online search next time.
                    _pizTabTipoVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Reads the current server copy so the update is merged onto it rather than
            // overwriting fields the local row does not carry.
            var request = new RestRequest(string.Format("/api/Categorie/Retail/{0}", categoriaIdCloud), Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var response = base.SendRequest<CategoriaDto>(request, dueKeyWrapper);

            // A null read for a known id makes the stored mapping be cleared; the method then
            // returns true without sending any update.
            if (response == null)
            {
                _pizTabTipoVariazioniPortingService?.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return true;
            }

            // Merges local values onto the fetched category to produce the PUT body.
            var categoriaPortingSave = _pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                new CategoriaPorting() { CategoriaDto = response });

            // The update targets the same id that was just read.
            request = new RestRequest(string.Format("/api/Categorie/Retail/{0}", categoriaIdCloud), Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(categoriaPortingSave?.CategoriaDtoSave);

            var responseCategoria = base.SendRequest<CategoriaDto>(request, dueKeyWrapper);

            // Same follow-up as ExecutePost: record the returned id, then restaurant data, graphic
            // objects and images, in that order.
            if (responseCategoria != null)
            {
                if (responseCategoria.Id != null)
                {
                    dueKeyWrapper.IdCloud = responseCategoria.Id.Value;
                    _pizTabTipoVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);

                    var lstOggettiGraficiDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                    PortingImmagine(dueKeyWrapper, lstOggettiGraficiDispositivoType);
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes by linking key sent as a query parameter rather than by cloud id, so it does not
        /// depend on a local mapping existing.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first integer key is the variation-type id used in the linking key.
            var idTipoVariazioni = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Categorie/Retail", Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabTipoVariazioniPortingService.ChiaveRaccordo, idTipoVariazioni), ParameterType.QueryString);

            base.SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Upserts the category's graphic objects, one per device type. Returns the saved
        /// (graphic-object id, device type) pairs; the list is empty if no save DTO was produced,
        /// and null if the query gave no item list.
        /// </summary>
        private List<OggettoGraficoDispositivoTypeObject> PortingOggettoGrafico(DueKeyWrapper dueKeyWrapper, long? idCloudCategoria)
        {
            // The entity with code CategoriaRetail supplies the EntitaId that links graphic
            // objects to categories.
            var entitaDto = _optionManagerIdentifier?.EntitaDto
                ?.FirstOrDefault(x => x.Codice == "CategoriaRetail");

            var request = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // Selects existing graphic objects by both record (category cloud id) and entity id.
            request.AddOrUpdateParameter("$filter", $"RecordId EqualTo ('{idCloudCategoria}') And " +
                                                    $"EntitaId EqualTo ('{entitaDto.Id}')", ParameterType.QueryString);
            // Only the first page of 10 is read, so at most 10 existing objects are considered for
            // matching.
            request.AddOrUpdateParameter("$pagesize", "10", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            // Null is passed instead of the wrapper for this query.
            var result = base.SendRequestForQueryResult<OggettoGraficoDto>(request, null);

            var items = result?.Items?.ToList();

            if (items != null)
            {
                // Merges the existing server objects into the local data to get one save DTO per
                // device type.
                var categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative
                    (
                        dueKeyWrapper,
                        new CategoriaPorting() { OggettiGraficiDto = items }
                    );

                var returnDto = new List<OggettoGraficoDispositivoTypeObject>();
                if (categoriaPortingSave != null)
                {
                    // Each save DTO is matched to an existing object by device type: a match is
                    // updated with PUT, otherwise a new object is created with POST.
                    foreach (var oggettiGraficiDtoSave in categoriaPortingSave.OggettiGraficiDtoSave)
                    {
                        if (items.Any(x => x.DispositivoType == oggettiGraficiDtoSave?.DispositivoType))
                        {
                            // Both branches relink the DTO to this category and the
                            // CategoriaRetail entity before sending.
                            oggettiGraficiDtoSave.RecordId = idCloudCategoria.Value;
                            oggettiGraficiDtoSave.EntitaId = entitaDto.Id.Value;

                            // If several existing objects share a device type, the first one is
                            // the one updated.
                            var idOggettoGrafico = items.FirstOrDefault(x => x.DispositivoType == oggettiGraficiDtoSave.DispositivoType).Id;

                            request = new RestRequest(string
                                        .Format("/api/OggettiGrafici/{0}", idOggettoGrafico), Method.PUT)
                                    {
                                        RequestFormat = RestSharp.DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                                    };
                                    request.AddJsonBody(oggettiGraficiDtoSave);

                                    var oggettoGrafico = base.SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
                                    // Only responses with an id are returned, so a device whose
                                    // save failed gets no image sync.
                                    if (oggettoGrafico != null && oggettoGrafico.Id != null)
                                    {
                                        var res = new OggettoGraficoDispositivoTypeObject
                                        {
                                            OggettoGraficoId = oggettoGrafico.Id.Value,
                                            DispositivoType = oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault()
                                        };
                                        returnDto.Add(res);
                                    }
                        }
                        else
                        {
                            // No existing object for this device type, so a new one is created.
                            oggettiGraficiDtoSave.RecordId = idCloudCategoria.Value;
                            oggettiGraficiDtoSave.EntitaId = entitaDto.Id.Value;

                            request = new RestRequest("/api/OggettiGrafici", Method.POST)
                            {
                                RequestFormat = RestSharp.DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(oggettiGraficiDtoSave);

                            var oggettoGrafico = base.SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);

                            if (oggettoGrafico != null && oggettoGrafico.Id != null)
                            {
                                var res = new OggettoGraficoDispositivoTypeObject
                                {
                                    OggettoGraficoId = oggettoGrafico.Id.Value,
                                    DispositivoType = oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault()
                                };
                                returnDto.Add(res);
                            }
                        }
                    }
                }

                // May be empty; PortingImmagine then loops over nothing.
                return returnDto;
            }

            // Null makes PortingImmagine return without doing anything.
            return null;
        }

        /// <summary>
        /// Upserts the restaurant variation record for the category, only on restaurant databases
        /// and only when a cloud category id is known.
        /// </summary>
        private void PortingArticoloRistorazione(DueKeyWrapper dueKeyWrapper, long? idCloudCategoria)
        {
            if (!_optionManagerIdentifier.IsRistorazioneDb)
                return;

            if (!idCloudCategoria.HasValue)
                return;

            //Categoria Ristorazione
            var request = new RestRequest("/api/CategorieRistorazione/Variazioni", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // Looks for the record belonging to this category; a page size of 1 means at most one
            // is read.
            request.AddOrUpdateParameter("$filter", string.Format("CategoriaId EqualTo ('{0}')", idCloudCategoria), ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            var result = base.SendRequestForQueryResult<CategoriaRistorazioneDto>(request, null);

            var categoriaRistorazione = result?.Items?.FirstOrDefault();

            if (categoriaRistorazione != null)
            {
                // Found: merges local values onto the server record and updates it by the record's
                // own id.
                var categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative
                (
                    dueKeyWrapper,
                    new CategoriaPorting() { CategoriaRistorazioneDto = categoriaRistorazione }
                );

                // The link to the category is forced to the current cloud id before sending.
                categoriaPortingSave.CategoriaRistorazioneDtoSave.CategoriaId = idCloudCategoria.Value;

                request = new RestRequest(string
                            .Format("/api/CategorieRistorazione/Variazioni/{0}", categoriaRistorazione.Id), Method.PUT)
                        {
                            RequestFormat = RestSharp.DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                        };
                        request.AddJsonBody(categoriaPortingSave.CategoriaRistorazioneDtoSave);

                        base.SendRequest<CategoriaRistorazioneDto>(request, dueKeyWrapper);
            }
            else
            {
                // Not found: a null CategoriaPorting makes the service build the record from local
                // data alone, which is then created with POST.
                var categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative
                (
                    dueKeyWrapper,
                    null
                );

                categoriaPortingSave.CategoriaRistorazioneDtoSave.CategoriaId = idCloudCategoria.Value;

                request = new RestRequest("/api/CategorieRistorazione/Variazioni", Method.POST)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(categoriaPortingSave.CategoriaRistorazioneDtoSave);

                base.SendRequest<CategoriaRistorazioneDto>(request, dueKeyWrapper);
            }
        }

        /// <summary>
        /// Syncs one image per graphic object returned by PortingOggettoGrafico, updating the
        /// server image if one exists or creating it otherwise.
        /// </summary>
        private void PortingImmagine(DueKeyWrapper dueKeyWrapper, List<OggettoGraficoDispositivoTypeObject> lstOggettiGraficiDispositivoType)
        {
            if (lstOggettiGraficiDispositivoType == null)
                return;

            // Images hang off graphic objects, so they use the OggettoGrafico entity id rather
            // than the category one.
            var entitaDto = _optionManagerIdentifier
                       .EntitaDto
                       .FirstOrDefault(x => x.Codice == "OggettoGrafico");

            foreach (var item in lstOggettiGraficiDispositivoType)
            {
                var request = new RestRequest("/api/Immagini", Method.GET)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                // Finds the image of type 1 attached to this graphic object; page size 1 keeps
                // only the first.
                request.AddOrUpdateParameter("$filter", $"EntitaId EqualTo ('{entitaDto.Id}') And " +
                                                        $"RecordId EqualTo ('{item.OggettoGraficoId}') And " +
                                                        $"ImmagineType EqualTo ('1')", ParameterType.QueryString);
                request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                var result = base.SendRequestForQueryResult<ImmagineDto>(request, null);

                var immagineDto = result?.Items?.FirstOrDefault();

                if (immagineDto != null)
                {
                    CategoriaPortingSave categoriaPortingSave;
                    // Totem devices use the separate totem image DTO; every other device uses the
                    // regular one, and each choice seeds the merge with the server image.
                    if (item.DispositivoType == Core.FwkEnumeratori.DispositivoType.Totem)
                    {
                        categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative
                        (
                            dueKeyWrapper,
                            new CategoriaPorting() { ImmagineTotemDto = immagineDto }
                        );
                    }
                    else
                    {
                        categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative
                        (
                            dueKeyWrapper,
                            new CategoriaPorting() { ImmagineDto = immagineDto }
                        );
                    }

                    // EasyPosMobileApp and SelfOrderApp devices never get an image sent.
                    if (item.DispositivoType != DispositivoType.EasyPosMobileApp && item.DispositivoType != DispositivoType.SelfOrderApp)
                    {
                        // The update is skipped when the device is PuntoCassa and ImmagineDtoSave
                        // is all defaults (EntitaId 0, RecordId 0, type Non_Definita), or when the
                        // device is Totem and ImmagineTotemDtoSave is all defaults. For example, a
                        // Totem item passes the first clause because it is not PuntoCassa, so only
                        // its totem DTO decides.
                        if ((categoriaPortingSave.ImmagineDtoSave.EntitaId != 0 ||
                            categoriaPortingSave.ImmagineDtoSave.RecordId != 0 ||
                            categoriaPortingSave.ImmagineDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                            item.DispositivoType != DispositivoType.PuntoCassa)
                            && (categoriaPortingSave.ImmagineTotemDtoSave.EntitaId != 0 ||
                            categoriaPortingSave.ImmagineTotemDtoSave.RecordId != 0 ||
                            categoriaPortingSave.ImmagineTotemDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                            item.DispositivoType != DispositivoType.Totem))
                        {
                            // Only the DTO matching the device type is relinked to the graphic
                            // object and sent.
                            if (item.DispositivoType == DispositivoType.Totem)
                            {
                                categoriaPortingSave.ImmagineTotemDtoSave.EntitaId = entitaDto.Id.Value;
                                categoriaPortingSave.ImmagineTotemDtoSave.RecordId = item.OggettoGraficoId;
                            }
                            else
                            {
                                categoriaPortingSave.ImmagineDtoSave.EntitaId = entitaDto.Id.Value;
                                categoriaPortingSave.ImmagineDtoSave.RecordId = item.OggettoGraficoId;
                            }

                            // Updates the existing image by its server id.
                            request = new RestRequest(string
                                .Format("/api/Immagini/{0}", immagineDto.Id), Method.PUT)
                            {
                                RequestFormat = RestSharp.DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };

                            if (item.DispositivoType == DispositivoType.Totem)
                            {
                                request.AddJsonBody(categoriaPortingSave.ImmagineTotemDtoSave);
                            }
                            else
                            {
                                request.AddJsonBody(categoriaPortingSave.ImmagineDtoSave);
                            }

                            base.SendRequest<ImmagineDto>(request, dueKeyWrapper);
                        }
                    }
                }
                else
                {
                    // No server image exists, so the DTOs come from local data alone and go
                    // through the same device and emptiness checks before a POST.
                    var categoriaPortingSave = this._pizTabTipoVariazioniPortingService?.FromDbToDtoUpdateAlternative
                    (
                        dueKeyWrapper,
                        null
                    );

                    if (item.DispositivoType != DispositivoType.EasyPosMobileApp && item.DispositivoType != DispositivoType.SelfOrderApp)
                    {
                        if ((categoriaPortingSave.ImmagineDtoSave.EntitaId != 0 ||
                            categoriaPortingSave.ImmagineDtoSave.RecordId != 0 ||
                            categoriaPortingSave.ImmagineDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                            item.DispositivoType != DispositivoType.PuntoCassa)
                            && (categoriaPortingSave.ImmagineTotemDtoSave.EntitaId != 0 ||
                            categoriaPortingSave.ImmagineTotemDtoSave.RecordId != 0 ||
                            categoriaPortingSave.ImmagineTotemDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                            item.DispositivoType != DispositivoType.Totem))
                        {
                            if (item.DispositivoType == DispositivoType.Totem)
                            {
                                categoriaPortingSave.ImmagineTotemDtoSave.EntitaId = entitaDto.Id.Value;
                                categoriaPortingSave.ImmagineTotemDtoSave.RecordId = item.OggettoGraficoId;
                            }
                            else
                            {
                                categoriaPortingSave.ImmagineDtoSave.EntitaId = entitaDto.Id.Value;
                                categoriaPortingSave.ImmagineDtoSave.RecordId = item.OggettoGraficoId;
                            }

                            request = new RestRequest("/api/Immagini", Method.POST)
                            {
                                RequestFormat = RestSharp.DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };

                            if (item.DispositivoType == DispositivoType.Totem)
                            {
                                request.AddJsonBody(categoriaPortingSave.ImmagineTotemDtoSave);
                            }
                            else
                            {
                                request.AddJsonBody(categoriaPortingSave.ImmagineDtoSave);
                            }

                            base.SendRequest<ImmagineDto>(request, dueKeyWrapper);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for a porting run on one table: change-tracking mode processes only changed
        /// rows, while all-tables mode processes every id from the configured query.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each change-tracking row carries its own operation and its idTipoVariazione,
                    // which becomes the single integer key.
                    var lstChangeTracking = ChangeTrackingPortingService.GetChangededTable<PIZTabTipoVariazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The count is recorded before processing begins.
                    ChangeTrackingTotaleModificheEntita = lstChangeTracking.Count;
                    foreach (var item in lstChangeTracking)
                    {
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper() { IntKeys = new int[] { item.idTipoVariazione } });
                    }
                    // Change-tracking mode returns the processed rows; the other modes return
                    // null.
                    return lstChangeTracking;
                case CloudPortingType.AllTables:
                    // A separate porting service instance is created for the id query.
                    var portingService = new PIZTabTipoVariazioniPortingService(_optionManagerIdentifier);

                    // The query comes from the all-tables config entry whose TabellaDUE equals the
                    // table name.
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var lstId = portingService.GetAllId(query);

                    foreach (var keyWrapper in lstId)
                    {
                        // Every id is handed to ExecuteAction as an update operation ("U"),
                        // whether or not it already exists in the cloud.
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, keyWrapper);
                    }
                    break;
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Re-ports one record on demand by reading its change-tracking rows for the given id. Only
        /// the first row is processed, and the caller's CloudPortingType is carried over.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var idTipoVariazioni = dueKeyWrapper.IntKeys[0];

            var changeTrackingList = ChangeTrackingPortingService
                .GetChangededTable<PIZTabTipoVariazioniChangeTracking>("PIZ_tabTipoVariazioni",
                    $"idTipoVariazione = {idTipoVariazioni}");


            // With no change-tracking rows nothing is sent, yet the method still returns true.
            if (changeTrackingList != null && changeTrackingList.Any())
            {
                var modifica = changeTrackingList.FirstOrDefault();
                ExecuteAction("PIZ_tabTipoVariazioni", modifica, new DueKeyWrapper()
                { IntKeys = new int[] { modifica.idTipoVariazione }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            return true;
        }
    }
}
