/*
 * Pushes dish rows from a local table to a cloud REST API as a retail article plus linked records:
 * restaurant ingredient data, graphic objects, images, a product and prices. ExecutePorting
 * gathers rows either from change tracking or from a configured query and hands each one to the
 * inherited ExecuteAction. ExecutePost and ExecutePut save the article first and store its cloud
 * id locally, then send ingredients, then graphic objects, whose returned ids feed the image
 * upload, then the product, then prices. The DueKeyWrapper is shared mutable state: its IdCloud
 * holds the article id and is later overwritten with the product id, so the order of these steps
 * matters.
 */
using AutoMapper;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.PIZTabPietanze;
using Newtonsoft.Json;
using RestSharp;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Init;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Every HTTP call goes through the inherited SendRequest helpers. Each call uses JSON with the
    /// Newtonsoft serializer and a 120000 ms (120 s) timeout, except one product query. Every local
    /// read or write of cloud ids goes through the single porting service field.
    /// </summary>
    public class PIZTabPietanzePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built in the constructor from the same option manager as the base class. It builds every
        /// DTO sent and reads and writes the cloud ids kept in local tables. Some calls use ?. but
        /// ChiaveRaccordo is read directly in several places, so this field must be non-null.
        /// </summary>
        private readonly PIZTabPietanzePortingService
            _pizTabPietanzePortingService;

        public PIZTabPietanzePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabPietanzePortingService = new PIZTabPietanzePortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Creates the article and then, in order, its ingredients, graphic objects, images,
        /// product and prices. Any null result or missing id ends the chain silently, and the
        /// method returns true in every case.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {

            // Built once and used twice: ArticoloDtoSave becomes the article body here, and
            // PrezziDue becomes the price payload sent at the end.
            var saveDto =
                _pizTabPietanzePortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
            var request = new RestRequest("/api/Articoli/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(saveDto.ArticoloDtoSave); 
            // A null result or a null Id skips every later step, so no product and no prices are
            // created for this row.
            var articoloResult = SendRequest<ArticoloDto>(request, dueKeyWrapper);
            if (articoloResult!=null)
            {
                if (articoloResult.Id != null)
                {
                    // Kept in a local because dueKeyWrapper.IdCloud is replaced by the product id
                    // further down. The price request still needs the article id.
                    var idCloudArticolo = articoloResult.Id.Value;
                    dueKeyWrapper.IdCloud = articoloResult.Id.Value;
                    // AggiornaIdCloudDue receives the wrapper, so IdCloud must be assigned on the
                    // line above before this call.
                    _pizTabPietanzePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                    PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);

                    // The list returned here is the only input to PortingImmagine, so the graphic
                    // objects must be saved before the images. If this returns null, no images are
                    // sent.
                    var oggettiGraficiDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                    PortingImmagine(dueKeyWrapper, oggettiGraficiDispositivoType);

                    request = new RestRequest("/api/Prodotti", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                    };
                    // The product points at the new article, has no combination (CombinazioneId
                    // default) and uses the same ChiaveRaccordo as the article. For IntKeys[0] =
                    // 42 the key is the service's ChiaveRaccordo pattern with 42 substituted,
                    // which is the key that ExecutePut and ExecuteDelete later search by.
                    var prodottoDtoSaveRtn = new ProdottoDtoSave
                    {
                        ArticoloId = articoloResult.Id.Value, CombinazioneId = default,
                        ChiaveRaccordo = string.Format(_pizTabPietanzePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                    };
                    var prodottoDtoSave = prodottoDtoSaveRtn;
                    request.AddJsonBody(prodottoDtoSave);
                    var itemResult = SendRequest<ProdottoDto>(request, dueKeyWrapper);


                    if (itemResult != null)
                    {
                        if (itemResult.Id != null)
                        {
                            // From here on the wrapper holds the product id instead of the article
                            // id. IsStealthMode is set before the wrapper is handed to
                            // AggiornaIdCloudProdottoDue.
                            dueKeyWrapper.IdCloud = itemResult.Id.Value;
                            dueKeyWrapper.IsStealthMode = true;
                            _pizTabPietanzePortingService?.AggiornaIdCloudProdottoDue(dueKeyWrapper);

                            // Prices are initialised for the article id saved earlier, not for the
                            // product id now in the wrapper. The response is not inspected, and
                            // this call happens only when product creation returned an id.
                            request = new RestRequest(
                                $"/api/Listini/Inizializza/Prezzi/ChangeTracking?articoloId={idCloudArticolo}",
                                Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(saveDto.PrezziDue);
                            SendSimpleRequest<string>(request);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the article's cloud id in up to three steps: the locally stored mapping, then
        /// an online lookup by ChiaveRaccordo, and finally a fallback to ExecutePost when the cloud
        /// has no such article. It then updates the article and its linked records in the same
        /// order as ExecutePost.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _pizTabPietanzePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // Searches the Articoli/Retail resource by the formatted ChiaveRaccordo. This
                // handles an article that exists in the cloud but whose id is not stored locally.
                idCloud = RecuperaIdCloudOnline<ArticoloDto>(dueKeyWrapper, "Articoli/Retail",
                    string.Format(_pizTabPietanzePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // Reached only when the id came from the online lookup, not from the local
                // mapping.
                _pizTabPietanzePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            
            // The current cloud article is fetched so that the update DTO is built on top of it
            // through FromDbToDtoUpdateAlternative, rather than from local data alone.
            var request = new RestRequest($"/api/Articoli/Retail/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var articoloResultGet = SendRequest<ArticoloDto>(request, dueKeyWrapper);
            // If the article cannot be read, the stored cloud id is cleared through
            // AggiornaIdCloudDueToNull. The method then returns true without sending any update.
            if (articoloResultGet == null)
            {
                _pizTabPietanzePortingService.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return true;
            }
            
            // The same FromDbToDtoUpdateAlternative is also called with ArticoloPorting holding
            // ingredients, graphic objects or images, or with null. Here only ArticoloDto is set,
            // and only ArticoloDtoSave and PrezziDue of the result are used.
            var saveDto =
                _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                    new ArticoloPorting {ArticoloDto = articoloResultGet});

         
            request = new RestRequest($"/api/Articoli/Retail/{idCloud}",
                Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(saveDto.ArticoloDtoSave);
            var articoloResult = SendRequest<ArticoloDto>(request, dueKeyWrapper);
            if (articoloResult!=null)
            {
                if (articoloResult.Id != null)
                {
                    // This overwrites the wrapper's id with the id returned by the PUT, and that
                    // id is stored again before the linked records are sent.
                    dueKeyWrapper.IdCloud = articoloResult.Id.Value;
                    _pizTabPietanzePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    
                    PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);
                    var oggettiGraficiDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                    PortingImmagine(dueKeyWrapper, oggettiGraficiDispositivoType);
                    
                    // Uses the locally stored product id when there is one. Otherwise the code
                    // searches the cloud for the product and creates it only if the search finds
                    // nothing, so repeated updates do not duplicate products.
                    var idProdotto = _pizTabPietanzePortingService?.GetIdCloudProdottoFromChiaveTabellaDue(dueKeyWrapper);
                    if (idProdotto == null)
                    {
                         request = new RestRequest("/api/Prodotti", Method.GET)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 320000,
                            JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                        };

                        // The wrapper still holds the article id here. For article id 1500 the
                        // filter reads ArticoloId EqualTo ('1500') And ChiaveRaccordo EqualTo
                        // ('<key>') And CombinazioneId IsNull, which matches the product created
                        // without a combination.
                        request.AddOrUpdateParameter("$filter",
                            $"ArticoloId EqualTo ('{dueKeyWrapper.IdCloud}') And " +
                            $"ChiaveRaccordo EqualTo ('{string.Format(_pizTabPietanzePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])}') And CombinazioneId IsNull",
                            ParameterType.QueryString);
                        // Page size 1 and page 1 return at most one match, and only its id is
                        // used.
                        request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                        request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                        var result = SendRequestForQueryResult<ProdottoDto>(request,
                            dueKeyWrapper);
                        var item = result?.Items?.FirstOrDefault();
                        if (item?.Id != null)
                        {
                            // From here on the wrapper holds the product id rather than the
                            // article id.
                            dueKeyWrapper.IdCloud = item.Id.Value;
                            dueKeyWrapper.IsStealthMode = true;
                            _pizTabPietanzePortingService?.AggiornaIdCloudProdottoDue(dueKeyWrapper);
                        }
                        else
                        {
                            request = new RestRequest("/api/Prodotti", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            // Same body as in ExecutePost: linked to the article id from the PUT
                            // response, with no combination and the shared ChiaveRaccordo.
                            var prodottoDtoSaveRtn = new ProdottoDtoSave
                            {
                                ArticoloId = articoloResult.Id.Value, CombinazioneId = default,
                                ChiaveRaccordo = string.Format(_pizTabPietanzePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                            };
                            var prodottoDtoSave = prodottoDtoSaveRtn;
                            request.AddJsonBody(prodottoDtoSave);
                            var itemResult =
                                SendRequest<ProdottoDto>(request, dueKeyWrapper);


                            if (itemResult != null)
                            {
                                if (itemResult.Id != null)
                                {
                                    dueKeyWrapper.IdCloud = itemResult.Id.Value;
                                    dueKeyWrapper.IsStealthMode = true;
                                    _pizTabPietanzePortingService?.AggiornaIdCloudProdottoDue(dueKeyWrapper);
                                }
                            }
                        }
                    }

                    // The article id comes from the earlier GET response rather than from the
                    // wrapper, which may now hold a product id. This price call runs whether or
                    // not a product was found or created.
                    request = new RestRequest(
                        $"/api/Listini/Inizializza/Prezzi/ChangeTracking?articoloId={articoloResultGet?.Id}",
                        Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                    };
                    request.AddJsonBody(saveDto.PrezziDue);
                    SendSimpleRequest<string>(request);
                }
            }

            return true;
        }
        
        /// <summary>
        /// Deletes the product first and then the article. Both are addressed by the ChiaveRaccordo
        /// query parameter rather than by cloud id, so no locally stored mapping is needed. The
        /// result of the first call is not checked before the second is sent.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/Prodotti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabPietanzePortingService.ChiaveRaccordo, chiaveRaccordo),
                ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);

            request = new RestRequest("/api/Articoli/Retail", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabPietanzePortingService.ChiaveRaccordo, chiaveRaccordo),
                ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
        
        /// <summary>
        /// Runs only for databases where IsRistorazioneDb is set and when an article id is given.
        /// It updates the first ingredient record found for the article, or creates one when none
        /// exists.
        /// </summary>
        private void PortingArticoloRistorazione(DueKeyWrapper dueKeyWrapper, long? idCloudArticolo)
        {
            if (!_optionManagerIdentifier.IsRistorazioneDb)
                return;
            if (idCloudArticolo == null)
                return;
            var request = new RestRequest("/api/ArticoliRistorazione/Ingredienti", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // Page size 1 means at most one existing ingredient record is considered, even if the
            // article has several.
            request.AddOrUpdateParameter("$filter", $"ArticoloId EqualTo ('{idCloudArticolo}')",
                ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            var result = SendRequestForQueryResult<ArticoloRistorazioneDto>(request,
                null);
            var articoloRistorazioneItem = result?.Items?.FirstOrDefault();

            if (articoloRistorazioneItem != null)
            {
                var saveDtoRistorazione =
                    _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                        new ArticoloPorting {ArticoloRistorazioneDto = articoloRistorazioneItem});
                // The article id is set after the DTO is built, so the record always points to the
                // article being ported, whatever the fetched record held.
                saveDtoRistorazione.ArticoloRistorazioneDtoSave.ArticoloId = idCloudArticolo.Value;

                request = new RestRequest($"/api/ArticoliRistorazione/Ingredienti/{articoloRistorazioneItem.Id}",
                    Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(saveDtoRistorazione.ArticoloRistorazioneDtoSave);
                var articoloRistorazioneResult =
                    SendRequest<ArticoloRistorazioneDto>(request, dueKeyWrapper);
            }
            else
            {
                // No existing record is passed, so the DTO is built from local data only before it
                // is posted.
                var saveDtoRistorazione2 =
                    _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, null);
                saveDtoRistorazione2.ArticoloRistorazioneDtoSave.ArticoloId = idCloudArticolo.Value;

                request = new RestRequest($"/api/ArticoliRistorazione/Ingredienti",
                    Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(saveDtoRistorazione2.ArticoloRistorazioneDtoSave);
                var articoloRistorazioneResult =
                    SendRequest<ArticoloRistorazioneDto>(request, dueKeyWrapper);
            }
        }

        /// <summary>
        /// Updates or creates the article's graphic objects, one per device type. It returns the
        /// cloud id and device type of each saved object for PortingImmagine. It returns null when
        /// the lookup gives no list, or as soon as any save DTO has an empty Descrizione. In that
        /// second case, objects already sent in earlier iterations stay saved but are not returned,
        /// so no images are sent for them.
        /// </summary>
        private List<OggettoGraficoDispositivoTypeObject> PortingOggettoGrafico(DueKeyWrapper dueKeyWrapper,
            long? idCloudArticolo)
        {
            // This is the entity whose Codice is Articolo. Its Id becomes EntitaId on every
            // graphic object, so the code needs it to be present.
            var entitaOggettoGrafico =
                _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "Articolo");
            var request = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddOrUpdateParameter("$filter",
                $"RecordId EqualTo ('{idCloudArticolo}') And " +
                $"EntitaId EqualTo ('{entitaOggettoGrafico.Id}')",
                ParameterType.QueryString);
            // Only the first 10 existing objects are fetched, so only those can be matched for an
            // update.
            request.AddOrUpdateParameter("$pagesize", "10", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            var result = SendRequestForQueryResult<OggettoGraficoDto>(request,
                null);
            var oggettiGraficiItems = result?.Items?.ToList();

            if (oggettiGraficiItems != null)
            {
                var oggettiGraficiSave =
                    _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                        new ArticoloPorting {OggettiGraficiDto = oggettiGraficiItems});
                var lstOggettiGraficiDispositivoType = new List<OggettoGraficoDispositivoTypeObject>();
                if (oggettiGraficiSave != null)
                {
                    foreach (var oggettiGraficiDtoSave in oggettiGraficiSave.OggettiGraficiDtoSave)
                    {
                        // Matching is by DispositivoType alone. For example, if the cloud has
                        // PuntoCassa and Totem objects, a Totem save DTO is sent as a PUT to that
                        // object's id, while a type not present in the cloud is sent as a POST.
                        if (oggettiGraficiItems.Any(x =>
                                x.DispositivoType == oggettiGraficiDtoSave?.DispositivoType))
                        {
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                                return null;
                            oggettiGraficiDtoSave.RecordId = idCloudArticolo.Value;
                            oggettiGraficiDtoSave.EntitaId = entitaOggettoGrafico.Id.Value;
                            // If several existing objects share a device type, the first one is
                            // the one updated.
                            var idOggettoGrafico = oggettiGraficiItems.FirstOrDefault(x =>
                                x.DispositivoType == oggettiGraficiDtoSave.DispositivoType)?.Id;
                            request = new RestRequest($"/api/OggettiGrafici/{idOggettoGrafico}",
                                Method.PUT)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(oggettiGraficiDtoSave);
                            var oggettiGraficiResult =
                                SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
                            if (oggettiGraficiResult?.Id != null)
                            {
                                var objectDispositivoType = new OggettoGraficoDispositivoTypeObject();
                                objectDispositivoType.OggettoGraficoId = oggettiGraficiResult.Id.Value;
                                // A null DispositivoType is recorded as the enum's default value.
                                objectDispositivoType.DispositivoType = oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault();
                                lstOggettiGraficiDispositivoType.Add(objectDispositivoType);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                                return null;
                            oggettiGraficiDtoSave.RecordId = idCloudArticolo.Value;
                            oggettiGraficiDtoSave.EntitaId = entitaOggettoGrafico.Id.Value;
                            request = new RestRequest("/api/OggettiGrafici", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(oggettiGraficiDtoSave);
                            var oggettiGraficiResult =
                                SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
                            if (oggettiGraficiResult?.Id != null)
                            {
                                var objectDispositivoType = new OggettoGraficoDispositivoTypeObject();
                                objectDispositivoType.OggettoGraficoId = oggettiGraficiResult.Id.Value;
                                objectDispositivoType.DispositivoType = oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault();
                                lstOggettiGraficiDispositivoType.Add(objectDispositivoType);
                            }
                        }
                    }
                }

                return lstOggettiGraficiDispositivoType;
            }

            return null;
        }

        /// <summary>
        /// For each saved graphic object, looks for its existing image, filtered by the
        /// OggettoGrafico entity, the object id and a fixed ImmagineType value. It sends a PUT when
        /// an image is found and a POST otherwise. Totem devices use the ImmagineTotem DTOs and
        /// every other device uses the plain Immagine DTOs.
        /// </summary>
        private void PortingImmagine(DueKeyWrapper dueKeyWrapper, List<OggettoGraficoDispositivoTypeObject> lstOggettiGraficiDispositivoType)
        {
            if (lstOggettiGraficiDispositivoType == null)
                return;
            // This is the entity whose Codice is OggettoGrafico. Its Id becomes the image's
            // EntitaId, attaching the image to the graphic object rather than to the article.
            var entitaArticoli =
                _optionManagerIdentifier.EntitaDto.FirstOrDefault(x =>
                    x.Codice == "OggettoGrafico");
            foreach (var oggettoGraficoDispositivoType in lstOggettiGraficiDispositivoType)
            {
                var request = new RestRequest("/api/Immagini", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };

                request.AddOrUpdateParameter("$filter",
                    $"EntitaId EqualTo ('{entitaArticoli.Id}') And " +
                    $"RecordId EqualTo ('{oggettoGraficoDispositivoType.OggettoGraficoId}') And " +
                    "ImmagineType EqualTo ('1')",
                    ParameterType.QueryString);
                // Only the first matching image is fetched and updated.
                request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                var result = SendRequestForQueryResult<ImmagineDto>(request,
                    null);
                var itemImmagini = result?.Items?.FirstOrDefault();

                if (itemImmagini != null)
                {
                    // The fetched image goes into ImmagineTotemDto for Totem and into ImmagineDto
                    // for all other devices, which decides which DTO in the result gets filled
                    // from it.
                    var saveImmagine =
                        (oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem)?
                        _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                        new ArticoloPorting { ImmagineTotemDto = itemImmagini}):
                        _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                        new ArticoloPorting { ImmagineDto = itemImmagini });
                    
                    // Nothing is sent for SelfOrderApp or EasyPosMobileApp. Nothing is sent for
                    // PuntoCassa when ImmagineDtoSave has EntitaId 0, RecordId 0 and type
                    // Non_Definita, and nothing is sent for Totem when ImmagineTotemDtoSave has
                    // those same values. Because of evaluation order, both DTOs must be non-null
                    // for every other device type.
                    if (oggettoGraficoDispositivoType.DispositivoType != DispositivoType.SelfOrderApp &&
                        oggettoGraficoDispositivoType.DispositivoType != DispositivoType.EasyPosMobileApp &&
                        !(saveImmagine.ImmagineDtoSave.EntitaId == 0 &&
                          saveImmagine.ImmagineDtoSave.RecordId == 0 &&
                          saveImmagine.ImmagineDtoSave.ImmagineType == ImmagineType.Non_Definita &&
                          oggettoGraficoDispositivoType.DispositivoType == DispositivoType.PuntoCassa) &&
                        !(saveImmagine.ImmagineTotemDtoSave.EntitaId == 0 &&
                          saveImmagine.ImmagineTotemDtoSave.RecordId == 0 &&
                          saveImmagine.ImmagineTotemDtoSave.ImmagineType == ImmagineType.Non_Definita &&
                          oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem))
                    {
                        
                        // EntitaId and RecordId are overwritten so the image is linked to this
                        // graphic object's cloud id, whatever the DTO held.
                        if(oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem)
                        {
                            saveImmagine.ImmagineTotemDtoSave.EntitaId = entitaArticoli.Id.Value;
                            saveImmagine.ImmagineTotemDtoSave.RecordId = oggettoGraficoDispositivoType.OggettoGraficoId;
                        }
                        else
                        {
                            saveImmagine.ImmagineDtoSave.EntitaId = entitaArticoli.Id.Value;
                            saveImmagine.ImmagineDtoSave.RecordId = oggettoGraficoDispositivoType.OggettoGraficoId;
                        }
                        request = new RestRequest($"/api/Immagini/{itemImmagini.Id}",
                            Method.PUT)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                        };
                        if (oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem)
                        {
                            request.AddJsonBody(saveImmagine.ImmagineTotemDtoSave);
                        }
                        else
                        {
                            request.AddJsonBody(saveImmagine.ImmagineDtoSave);
                        }
                        var immagineResult =
                            SendRequest<ImmagineDto>(request, dueKeyWrapper);
                    }
                }
                else
                {
                    // No image exists yet, so the DTO is built without a cloud record. The same
                    // skip rules as above then decide whether a POST is sent.
                    var saveImmagine =
                        _pizTabPietanzePortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                            null);
                    if (oggettoGraficoDispositivoType.DispositivoType != DispositivoType.SelfOrderApp &&
                        oggettoGraficoDispositivoType.DispositivoType != DispositivoType.EasyPosMobileApp &&
                        !(saveImmagine.ImmagineDtoSave.EntitaId == 0 &&
                          saveImmagine.ImmagineDtoSave.RecordId == 0 &&
                          saveImmagine.ImmagineDtoSave.ImmagineType == ImmagineType.Non_Definita &&
                          oggettoGraficoDispositivoType.DispositivoType == DispositivoType.PuntoCassa) &&
                        !(saveImmagine.ImmagineTotemDtoSave.EntitaId == 0 &&
                          saveImmagine.ImmagineTotemDtoSave.RecordId == 0 &&
                          saveImmagine.ImmagineTotemDtoSave.ImmagineType == ImmagineType.Non_Definita &&
                          oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem))
                    {
                        if (oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem)
                        {
                            saveImmagine.ImmagineTotemDtoSave.EntitaId = entitaArticoli.Id.Value;
                            saveImmagine.ImmagineTotemDtoSave.RecordId = oggettoGraficoDispositivoType.OggettoGraficoId;
                        }
                        else
                        {
                            saveImmagine.ImmagineDtoSave.EntitaId = entitaArticoli.Id.Value;
                            saveImmagine.ImmagineDtoSave.RecordId = oggettoGraficoDispositivoType.OggettoGraficoId;
                        }

                        request = new RestRequest("/api/Immagini",
                            Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                        };
                        if (oggettoGraficoDispositivoType.DispositivoType == DispositivoType.Totem)
                        {
                            request.AddJsonBody(saveImmagine.ImmagineTotemDtoSave);
                        }
                        else
                        {
                            request.AddJsonBody(saveImmagine.ImmagineDtoSave);
                        }
                        var immagineResult =
                            SendRequest<ImmagineDto>(request, dueKeyWrapper);
                    }
                }
            }
        }

        /// <summary>
        /// For ChangeTracking, the changed rows of the table are loaded, their count is recorded in
        /// ChangeTrackingTotaleModificheEntita, and each row is executed with its idPietanza as the
        /// key; that list is returned. For AllTables, every id produced by the configured query is
        /// executed as operation U, and null is returned. Any other porting type also returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case (CloudPortingType.ChangeTracking):
                {
                    var changeTrackingItems = ChangeTrackingPortingService.GetChangededTable<PIZTabPietanzeChangeTracking>(
                        tabellaDue,
                        CloudPortingType.ChangeTracking);
                    // The total is set before the loop, so it counts every row to be processed,
                    // not only the ones that succeed.
                    ChangeTrackingTotaleModificheEntita = changeTrackingItems.Count;
                    foreach (var changeTracking in changeTrackingItems)
                    {
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper{IntKeys = new []{changeTracking.idPietanza}});    
                    }
                
                    return changeTrackingItems;
                }
                case (CloudPortingType.AllTables):
                {
                    var pizTabPietanzePortingService = new PIZTabPietanzePortingService(_optionManagerIdentifier);
                    // The query comes from the first AllTables configuration whose TabellaDUE
                    // equals the given table name. If none matches, null is passed to GetAllId.
                    var queryUpdate = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (var item in pizTabPietanzePortingService.GetAllId(queryUpdate))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking{SYS_CHANGE_OPERATION = "U"}, item);
                    }
                    break;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Loads the change-tracking rows for one dish and executes only the first one. The
        /// caller's CloudPortingType is copied into the new wrapper. Returns true even when no row
        /// is found.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];
            // For IntKeys[0] = 42 the filter passed is idPietanza = 42.
            var changeTracking = ChangeTrackingPortingService.GetChangededTable<PIZTabPietanzeChangeTracking>("PIZ_tabPietanze", $"idPietanza = {chiaveRaccordo}");
            if (changeTracking != null && changeTracking.Any())
            {
                var item = changeTracking.FirstOrDefault();
                ExecuteAction("PIZ_tabPietanze", item, new DueKeyWrapper{IntKeys = new []{item.idPietanza}, CloudPortingType = dueKeyWrapper.CloudPortingType});
            }

            return true;
        }

        /// <summary>
        /// Reads the local dish row and returns false if it is missing. Otherwise it first imports
        /// the dish's category and its two VAT codes, so these exist in the cloud before the dish
        /// itself is updated through ExecutePut.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            var pizTabPietanzeDb = _pizTabPietanzePortingService.GetRecordDue(dueKeyWrapper);
            if (pizTabPietanzeDb == null)
                return false;
            // Both null and 0 mean the dish has no category to import.
            if (pizTabPietanzeDb.IdCategoria != null && pizTabPietanzeDb.IdCategoria != 0)
            {
                var pizTabCategoriePortingRestService = new PIZTabCategoriePortingRestService(_inizializzazioneServiceInstance,
                    _optionManagerIdentifier);
                pizTabCategoriePortingRestService.ExecuteImportEntity(new DueKeyWrapper
                    {IntKeys = new[] {pizTabPietanzeDb.IdCategoria.Value}, CloudPortingType = dueKeyWrapper.CloudPortingType});
            }

            if (pizTabPietanzeDb.CodiceIva != null && pizTabPietanzeDb.CodiceIva != "")
            {
                var pizTabAliquoteIvaRest = new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance,
                    _optionManagerIdentifier);
                pizTabAliquoteIvaRest.ExecuteImportEntity(new DueKeyWrapper {StringKey = pizTabPietanzeDb.CodiceIva, CloudPortingType = dueKeyWrapper.CloudPortingType});
            }

            // When CodiceIva and CodiceIvaAsporto hold the same code, that code is imported twice.
            if (pizTabPietanzeDb.CodiceIvaAsporto != null && pizTabPietanzeDb.CodiceIvaAsporto != "")
            {
                var pizTabAliquoteIvaRest = new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance,
                    _optionManagerIdentifier);
                pizTabAliquoteIvaRest.ExecuteImportEntity(new DueKeyWrapper {StringKey = pizTabPietanzeDb.CodiceIvaAsporto, CloudPortingType = dueKeyWrapper.CloudPortingType});
            }

        
            // ExecutePut's result is ignored. ExecutePut itself falls back to ExecutePost when the
            // article is not yet in the cloud.
            ExecutePut(dueKeyWrapper);
            return true;
        }
    }
}
