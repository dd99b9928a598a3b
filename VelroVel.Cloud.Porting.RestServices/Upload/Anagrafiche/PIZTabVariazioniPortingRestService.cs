/*
 * Pushes one row of PIZ_tabVariazioni to the cloud REST API as a retail article and then keeps its
 * dependent records in step. ExecutePost creates the article and writes the returned cloud id back
 * locally. It then ports the restaurant ingredient record, the graphic objects per device type and
 * their images, creates the product link keyed by ChiaveRaccordo, sends prices and, under the
 * older variations setting, the recipe. ExecutePut finds the cloud id locally or online, falls
 * back to ExecutePost when there is none, merges the live cloud article with local data and
 * follows the same chain. ExecuteDelete, ExecutePorting and the import methods remove rows or feed
 * them into the base ExecuteAction, sharing one DueKeyWrapper whose IdCloud and IsStealthMode are
 * rewritten between calls, so step order matters.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;
using RestSharp;
using RestSharp.Serializers;
using PIZTabVariazioniChangeTracking = VelroVel.Cloud.Porting.Services.ChangeTracking.PIZTabVariazioniChangeTracking;
using DistintaBaseDettaglio = VelroVel.Cloud.Core.Entities.Anagrafiche.DistintaBaseDettaglio;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Upload service for a single variation record. It talks to the Articoli/Retail, Prodotti,
    /// Listini, DistinteBase, ArticoliRistorazione, OggettiGrafici and Immagini endpoints, and
    /// relies on the local porting service to build request bodies and to store cloud ids.
    /// </summary>
    public class PIZTabVariazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor from the same OptionManagerIdentifier as the base class.
        /// It supplies the DTOs built from the local database, the ChiaveRaccordo format string and
        /// the methods that write cloud ids back to the local row.
        /// </summary>
        private readonly PIZTabVariazioniPortingService _pizTabVariazioniPortingService;

        public PIZTabVariazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Every method here calls this instance. Most calls use ?. but the ChiaveRaccordo
            // reads do not, so the field is expected to be set for the service's whole life.
            _pizTabVariazioniPortingService = new PIZTabVariazioniPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Creates the article in the cloud, then its ristorazione, graphic, image, product, price
        /// and recipe records. Each later step runs only when the article POST returns an id. The
        /// method returns true whether or not any request succeeded.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the whole insert payload from the local row in one read: the article body,
            // the prices and the bill-of-materials change-tracking object used further down.
            var artPorting = _pizTabVariazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);

            // RestSharp's Timeout is in milliseconds, so 120000 gives each call up to two minutes.
            // Almost every request below uses the same value.
            var request = new RestRequest("/api/Articoli/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(artPorting.ArticoloDtoSave);
            // The reply is deserialised as ArticoloDto. A null reply or a reply without Id skips
            // every later step.
            var articoloDto = SendRequest<ArticoloDto>(request, dueKeyWrapper);

            if (articoloDto != null && articoloDto.Id != null)
            {
                // The article id is kept in its own variable because dueKeyWrapper.IdCloud is
                // overwritten with the product id a few steps later, while the price call still
                // needs the article id.
                var idCloudArticolo = (long) articoloDto.Id;

                // IdCloud must hold the article id before AggiornaIdCloudDue, since that call
                // stores the wrapper's current IdCloud on the local row.
                dueKeyWrapper.IdCloud = articoloDto.Id.Value;
                _pizTabVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                // Runs while IdCloud still holds the article id. The ristorazione, graphic-object
                // and image steps all link their records to the article through that value.
                PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);
                // The returned list pairs each saved graphic object id with its device type. A
                // null result makes PortingImmagine return at once, so no images are ported.
                var listOggettoGraficoDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                PortingImmagine(dueKeyWrapper, listOggettoGraficoDispositivoType);

                request = new RestRequest("/api/Prodotti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // Product link with no combination, keyed by ChiaveRaccordo formatted with the
                // variation id. For example, with IntKeys[0] = 42 the format's placeholder
                // receives 42, and ExecutePut and ExecuteDelete rebuild the same key to find or
                // delete this product.
                var prodottoDto = new ProdottoDtoSave
                {
                    ArticoloId = articoloDto.Id.Value,
                    CombinazioneId = null,
                    ChiaveRaccordo = string.Format(_pizTabVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                };
                var body = prodottoDto;
                request.AddJsonBody(body);
                var prodottoResult = SendRequest<ProdottoDto>(request, dueKeyWrapper);
                if (prodottoResult != null && prodottoResult.Id != null)
                {
                    // The wrapper is reused for the product. IdCloud now holds the product id and
                    // IsStealthMode is set before AggiornaIdCloudProdottoDue stores it on the
                    // local row.
                    dueKeyWrapper.IdCloud = prodottoResult.Id.Value;
                    dueKeyWrapper.IsStealthMode = true;
                    _pizTabVariazioniPortingService?.AggiornaIdCloudProdottoDue(dueKeyWrapper);

                    //Aggiornamento del prezzo di vendita
                    request = new RestRequest($"/api/Listini/Inizializza/Prezzi/ChangeTracking?articoloId={idCloudArticolo}",
                        Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };
                    // The prices built in the first read are posted against the saved article id
                    // (idCloudArticolo), not IdCloud, which at this point holds the product id.
                    request.AddJsonBody(artPorting.PrezziDue);
                    // The string reply is ignored. A failed price update does not stop the recipe
                    // step or change the return value.
                    SendSimpleRequest<string>(request);

                    // Recipes are pushed from here only when IsNuovaGestioneVariazioni is off.
                    // With it on, this method sends no recipe request at all.
                    if (!_optionManagerIdentifier.IsNuovaGestioneVariazioni)
                    {
                        // The recipe request is sent only when the change-tracking object has at
                        // least one detail row. An empty or null detail list skips the request.
                        if (artPorting.DistintaBaseChangeTrackingObject?.DistintaBaseDettaglioChangeTrackingObjects != null 
                            && artPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects.Any())
                        {
                            //Aggiornamento delle ricette
                            request = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(artPorting.DistintaBaseChangeTrackingObject);
                            SendSimpleRequest<List<DistintaBaseDettaglio>>(request);
                        }
                        else
                        {
                            // If the first read gave no detail rows, the local data is read once
                            // more, after the cloud ids were stored. The recipe is posted only if
                            // this second read yields rows; otherwise nothing is sent.
                            artPorting = _pizTabVariazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
                            if (artPorting.DistintaBaseChangeTrackingObject?.DistintaBaseDettaglioChangeTrackingObjects != null
                                && artPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects
                                    .Any())
                            {
                                //Aggiornamento delle ricette
                                request = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST)
                                {
                                    RequestFormat = DataFormat.Json,
                                    Timeout = 120000,
                                    JsonSerializer = NewtonsoftJsonSerializer.Default
                                };
                                request.AddJsonBody(artPorting.DistintaBaseChangeTrackingObject);
                                SendSimpleRequest<List<DistintaBaseDettaglio>>(request);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Updates an existing cloud article, or creates it when none can be found. After a
        /// successful PUT it repeats the dependent chain of ExecutePost and also makes sure a
        /// product link exists.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Stays false when the cloud id comes from the local row. It becomes true only when
            // the id had to be found online, and is then copied into IsStealthMode before every
            // local id write in this method.
            var isModelStealthModeStatus = false;
            // A null result means the local row holds no cloud id for this article.
            var idCloud = _pizTabVariazioniPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                // Searches the cloud Articoli/Retail collection by the same ChiaveRaccordo that
                // ExecutePost gives the product, formatted with IntKeys[0].
                idCloud = RecuperaIdCloudOnline<ArticoloDto>(dueKeyWrapper, "Articoli/Retail",
                    string.Format(_pizTabVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (idCloud == null)
                {
                    // No id locally and none online: the record is treated as new. The method
                    // returns whatever ExecutePost returns, which is true.
                    return ExecutePost(dueKeyWrapper);
                }

                // An id found online is recorded locally with IsStealthMode set, and the flag is
                // remembered for the later writes.
                dueKeyWrapper.IsStealthMode = true;
                _pizTabVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                isModelStealthModeStatus = true;
            }

            // Reads the current cloud article so the update payload can be merged onto it instead
            // of built from local data alone.
            var request = new RestRequest($"/api/Articoli/Retail/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var listino = SendRequest<ArticoloDto>(request, dueKeyWrapper);

            // The stored id no longer resolves to an article. The local cloud id is cleared and
            // the method returns true without recreating anything in this call.
            if (listino == null)
            {
                dueKeyWrapper.IsStealthMode = isModelStealthModeStatus;
                _pizTabVariazioniPortingService.AggiornaIdCloudDueToNull(dueKeyWrapper);
                return true;
            }

            // Builds the update payload from local data on top of the fetched article.
            var artPorting = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                new ArticoloPorting
                {
                    ArticoloDto = listino
                });

            request = new RestRequest($"/api/Articoli/Retail/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(artPorting.ArticoloDtoSave);
            // As in ExecutePost, everything after this point needs a reply that carries an Id.
            // Otherwise the method just returns true.
            var articoloDto = SendRequest<ArticoloDto>(request, dueKeyWrapper);

            if (articoloDto != null && articoloDto.Id != null)
            {
                //Se esiste l'Id cloud aggiorniamo i campi di Porting
                dueKeyWrapper.IdCloud = articoloDto.Id.Value;
                dueKeyWrapper.IsStealthMode = isModelStealthModeStatus;
                _pizTabVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                // Saved before IdCloud is reused for the product id further down.
                var idCloudArticolo = articoloDto.Id.Value;

                // Same order as in ExecutePost: ristorazione, then graphic objects, then images
                // for the objects returned.
                PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);
                var listOggettoGraficoDispositivoType = PortingOggettoGrafico(dueKeyWrapper, dueKeyWrapper.IdCloud);
                PortingImmagine(dueKeyWrapper, listOggettoGraficoDispositivoType);

                // Only the product id stored locally is checked here. When it is present, no
                // product request is made.
                var idCloudProdotto = _pizTabVariazioniPortingService?.GetIdCloudProdottoFromChiaveTabellaDue(dueKeyWrapper);
                //dovrebbe esserci un prodotto per ogni articolo, controlliamo lo stesso

                if (idCloudProdotto == null)
                {
                    //Verifichiamo su piattaforma se è già presente il raccordo
                    request = new RestRequest("/api/Prodotti", Method.GET)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 320000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };
                    // Looks for an existing product with this article, this ChiaveRaccordo and no
                    // combination before creating a new one, so a rerun does not add a second
                    // product link. This GET uses a 320000 ms timeout instead of 120000.
                    request.AddOrUpdateParameter("$filter",
                        $"ArticoloId EqualTo ('{dueKeyWrapper.IdCloud}') And " +
                        $"ChiaveRaccordo EqualTo ('{string.Format(_pizTabVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])}') And " +
                        "CombinazioneId IsNull", ParameterType.QueryString);
                    // Only the first match is needed, so one page of size one is requested.
                    request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                    request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                    var queryResult = SendRequestForQueryResult<ProdottoDto>(request, dueKeyWrapper);
                    // Null when the query failed or found nothing. Both cases fall through to
                    // creating the product.
                    var prodottoDto = queryResult?.Items?.FirstOrDefault();
                    if (prodottoDto != null && prodottoDto.Id != null)
                    {
                        dueKeyWrapper.IdCloud = prodottoDto.Id.Value;
                        dueKeyWrapper.IsStealthMode = isModelStealthModeStatus;
                        // An existing cloud product is adopted by writing its id to the local row,
                        // with the stealth flag taken from how the article id was found.
                        _pizTabVariazioniPortingService?.AggiornaIdCloudProdottoDue(dueKeyWrapper);
                    }
                    else
                    {
                        // No product found online, so one is created with the same body that
                        // ExecutePost sends.
                        request = new RestRequest("/api/Prodotti", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        var prodottoDtoSave = new ProdottoDtoSave
                        {
                            ArticoloId = articoloDto.Id.Value,
                            CombinazioneId = null,
                            ChiaveRaccordo = string.Format(_pizTabVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])
                        };
                        var body = prodottoDtoSave;
                        request.AddJsonBody(body);
                        var prodotto = SendRequest<ProdottoDto>(request, dueKeyWrapper);
                        // A reply without an Id leaves the local product id unset, so the next
                        // update will search for the product again.
                        if (prodotto != null)
                        {
                            if (prodotto.Id != null)
                            {
                                dueKeyWrapper.IdCloud = prodotto.Id.Value;
                                dueKeyWrapper.IsStealthMode = isModelStealthModeStatus;
                                _pizTabVariazioniPortingService?.AggiornaIdCloudProdottoDue(dueKeyWrapper);
                            }
                        }
                    }
                }

                //Aggiornamento del prezzo di vendita
                request = new RestRequest($"/api/Listini/Inizializza/Prezzi/ChangeTracking?articoloId={listino?.Id}",
                    Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                // The price URL takes the article id from the GET reply (listino), which matches
                // idCloud. The prices come from the payload built before the PUT.
                request.AddJsonBody(artPorting.PrezziDue);
                SendSimpleRequest<string>(request);

                // Recipe handling is the same as in ExecutePost: post the detail rows if any,
                // otherwise read the local data once more and post only if the second read has
                // rows.
                if (!_optionManagerIdentifier.IsNuovaGestioneVariazioni)
                {
                    
                    if (artPorting.DistintaBaseChangeTrackingObject?.DistintaBaseDettaglioChangeTrackingObjects !=
                        null &&
                        artPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects.Any())
                    {
                        //Aggiornamento delle ricette
                        request = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };
                        request.AddJsonBody(artPorting.DistintaBaseChangeTrackingObject);
                        SendSimpleRequest<List<DistintaBaseDettaglio>>(request);
                    }
                    else
                    {
                        // The second read merges onto the same fetched article as the first. Only
                        // its recipe data is used afterwards.
                        artPorting = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                            new ArticoloPorting
                            {
                                ArticoloDto = listino
                            });
                        if (artPorting.DistintaBaseChangeTrackingObject?.DistintaBaseDettaglioChangeTrackingObjects !=
                            null &&
                            artPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects.Any())
                        {
                            //Aggiornamento delle ricette
                            request = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(artPorting.DistintaBaseChangeTrackingObject);
                            SendSimpleRequest<List<DistintaBaseDettaglio>>(request);
                        }
                    }
                }
            }

            // Always true here. Callers cannot tell from the result whether the update or any
            // dependent request succeeded.
            return true;
        }

        /// <summary>
        /// Removes the product link and the article from the cloud, both by ChiaveRaccordo. Neither
        /// needs a stored cloud id, and local cloud ids are not changed here.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The variation id. It is the only value put into the ChiaveRaccordo format for both
            // deletes.
            var idDue = dueKeyWrapper.IntKeys[0];

            //Eliminiamo i raccordi
            var requestProdotto = new RestRequest("/api/Prodotti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Products carry an ArticoloId, so the product is deleted first and no product is left
            // pointing at an article that is already gone.
            requestProdotto.AddParameter("chiaveRaccordo", string.Format(_pizTabVariazioniPortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);
            // The reply is not checked. The article delete is sent whether or not this one
            // succeeded.
            SendRequest(requestProdotto, dueKeyWrapper);

            var request = new RestRequest($"/api/Articoli/Retail", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabVariazioniPortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Creates or updates the ingredient record linked to the cloud article. It does nothing
        /// unless the database is a ristorazione one and an article id was given.
        /// </summary>
        private void PortingArticoloRistorazione(DueKeyWrapper dueKeyWrapper, long? idCloudArticolo)
        {
            if (!_optionManagerIdentifier.IsRistorazioneDb)
            {
                return;
            }

            if (idCloudArticolo == null)
            {
                return;
            }

            var request = new RestRequest("/api/ArticoliRistorazione/Ingredienti", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // nameof keeps the filter's field name tied to the DTO property. The filter matches by
            // the cloud article id.
            request.AddOrUpdateParameter("$filter", $"{nameof(ArticoloRistorazioneDtoSave.ArticoloId)} EqualTo ('{idCloudArticolo}')", ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            // Called without the wrapper, unlike the SendRequest calls. A failed query or an empty
            // page both give null and lead to the POST branch.
            var articoloRistorazioneDto = SendRequestForQueryResult<ArticoloRistorazioneDto>(request)?.Items?.FirstOrDefault();

            if (articoloRistorazioneDto != null)
            {
                // Existing record found: local data is merged onto it, and it is updated in place
                // by its own Id.
                var articoloRistorazioneDtoSave = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                    new ArticoloPorting()
                    {
                        ArticoloRistorazioneDto = articoloRistorazioneDto
                    });

                // ArticoloId is set again after the merge, so the record always points at the
                // article passed in.
                articoloRistorazioneDtoSave.ArticoloRistorazioneDtoSave.ArticoloId = idCloudArticolo.Value;
                request = new RestRequest($"/api/ArticoliRistorazione/Ingredienti/{articoloRistorazioneDto.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(articoloRistorazioneDtoSave.ArticoloRistorazioneDtoSave);
                SendRequest<ArticoloRistorazioneDto>(request, dueKeyWrapper);
            }
            else
            {
                // No record in the cloud: the payload is built from local data alone and posted as
                // a new record.
                var articoloRistorazioneDtoSave = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
                articoloRistorazioneDtoSave.ArticoloRistorazioneDtoSave.ArticoloId = idCloudArticolo.Value;
                request = new RestRequest("/api/ArticoliRistorazione/Ingredienti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(articoloRistorazioneDtoSave.ArticoloRistorazioneDtoSave);
                SendRequest<ArticoloRistorazioneDto>(request, dueKeyWrapper);
            }
        }

        /// <summary>
        /// Syncs the article's graphic objects, one per device type. A device type already in the
        /// cloud is updated and any other is created. The method returns the saved object ids with
        /// their device types for PortingImmagine.
        /// </summary>
        private List<OggettoGraficoDispositivoTypeObject> PortingOggettoGrafico(DueKeyWrapper dueKeyWrapper, long? idCloudArticolo)
        {
            // The entity whose Codice is "Articolo" supplies the EntitaId used to filter graphic
            // objects and to stamp the saved ones.
            var entitaDto = _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "Articolo");

            var request = new RestRequest("/api/OggettiGrafici", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Filters by the article id and that entity, so only this article's graphic objects
            // are read.
            request.AddOrUpdateParameter("$filter", $"RecordId EqualTo ('{idCloudArticolo}') And " +
                $"EntitaId EqualTo ('{entitaDto.Id}')", ParameterType.QueryString);
            // At most ten existing objects are read. Any beyond the first page are not matched by
            // device type and would lead to a POST.
            request.AddOrUpdateParameter("$pagesize", "10", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            var queryResult = SendRequestForQueryResult<OggettoGraficoDto>(request);
            var oggettoGraficoDtosLst = queryResult?.Items?.ToList();
            // Null only when the query gave no result at all. An empty list still goes on, and
            // then every local graphic object is posted as new.
            if (oggettoGraficoDtosLst != null)
            {
                var lstOggettiGraficiDispositivoType = new List<OggettoGraficoDispositivoTypeObject>();
                // The local graphic objects are built onto the cloud ones read above. The loop
                // below iterates the built list, not the cloud list.
                var articoloRistorazioneDtoSave = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(
                    dueKeyWrapper,
                    new ArticoloPorting()
                    {
                        OggettiGraficiDto = oggettoGraficoDtosLst
                    });

                if (articoloRistorazioneDtoSave != null)
                {
                    foreach (var oggettiGraficiDtoSave in articoloRistorazioneDtoSave.OggettiGraficiDtoSave)
                    {
                        // Device type is the matching key. For example, if the cloud holds only a
                        // Totem object and local data yields Totem and PuntoCassa, Totem is PUT to
                        // the existing id and PuntoCassa is POSTed.
                        if (oggettoGraficoDtosLst.Any(x =>
                            x.DispositivoType == oggettiGraficiDtoSave?.DispositivoType))
                        {
                            // An empty Descrizione ends the whole method with null. Objects
                            // already saved earlier in the loop are sent but not returned, so
                            // PortingImmagine ports no images in that run.
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                            {
                                return null;
                            }

                            // Each saved object is stamped with the article id and the Articolo
                            // entity id before it is sent.
                            oggettiGraficiDtoSave.RecordId = idCloudArticolo.Value;
                            oggettiGraficiDtoSave.EntitaId = entitaDto.Id.Value;
                            // Only the first cloud object with this device type gets the update.
                            var oggettiGraficiDtoId = oggettoGraficoDtosLst.FirstOrDefault(x =>
                                x.DispositivoType == oggettiGraficiDtoSave.DispositivoType)?.Id;
                            request = new RestRequest($"/api/OggettiGrafici/{oggettiGraficiDtoId}", Method.PUT)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(oggettiGraficiDtoSave);
                            var oggettiGraficiDto = SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
                            if (oggettiGraficiDto != null && oggettiGraficiDto.Id != null)
                            {
                                // Recorded only when the server returns an Id. A device type whose
                                // save failed gets no image handling.
                                var oggettoGraficoDispositivoType = new OggettoGraficoDispositivoTypeObject();
                                oggettoGraficoDispositivoType.OggettoGraficoId = oggettiGraficiDto.Id.Value;
                                oggettoGraficoDispositivoType.DispositivoType =
                                    oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault();
                                lstOggettiGraficiDispositivoType.Add(oggettoGraficoDispositivoType);
                            }
                        }
                        else
                        {
                            // Same empty-Descrizione rule on the create path, with the same effect
                            // on the returned list.
                            if (string.IsNullOrEmpty(oggettiGraficiDtoSave.Descrizione))
                            {
                                return null;
                            }

                            oggettiGraficiDtoSave.RecordId = idCloudArticolo.Value;
                            oggettiGraficiDtoSave.EntitaId = entitaDto.Id.Value;
                            request = new RestRequest("/api/OggettiGrafici", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            request.AddJsonBody(oggettiGraficiDtoSave);
                            var oggettiGraficiDto = SendRequest<OggettoGraficoDto>(request, dueKeyWrapper);
                            if (oggettiGraficiDto != null && oggettiGraficiDto.Id != null)
                            {
                                var oggettoGraficoDispositivoType = new OggettoGraficoDispositivoTypeObject();
                                oggettoGraficoDispositivoType.OggettoGraficoId = oggettiGraficiDto.Id.Value;
                                oggettoGraficoDispositivoType.DispositivoType =
                                    oggettiGraficiDtoSave.DispositivoType.GetValueOrDefault();
                                lstOggettiGraficiDispositivoType.Add(oggettoGraficoDispositivoType);
                            }
                        }
                    }
                }

                // May be empty, for example when every save failed. PortingImmagine then loops
                // over nothing.
                return lstOggettiGraficiDispositivoType;
            }

            return null;
        }
            /// <summary>
            /// For each saved graphic object, updates its first image in the cloud or creates one.
            /// Images are tied to the graphic object through the "OggettoGrafico" entity, not to
            /// the article.
            /// </summary>
            private void PortingImmagine(DueKeyWrapper dueKeyWrapper, List<OggettoGraficoDispositivoTypeObject> lstOggettiGraficiDispositivoType)
            {
                // A null list means PortingOggettoGrafico stopped early or failed its query, so no
                // image is touched.
                if (lstOggettiGraficiDispositivoType == null)
                {
                    return;
                }
                // The images' EntitaId comes from this entity, while RecordId is the graphic
                // object id.
                var entitaDto = _optionManagerIdentifier.EntitaDto.FirstOrDefault(x => x.Codice == "OggettoGrafico");

                //quanje immacini ha per quell entita quel recordid
                foreach (var oggettiGraficiDispositivoType in lstOggettiGraficiDispositivoType)
                {
                    var request = new RestRequest("/api/Immagini", Method.GET)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };
                    // Filters by the OggettoGrafico entity, the object id and ImmagineType '1'.
                    // Only one page of size one is read, so at most one existing image is
                    // considered per object.
                    request.AddOrUpdateParameter("$filter",
                        $"EntitaId EqualTo ('{entitaDto.Id}') And " +
                        $"RecordId EqualTo ('{oggettiGraficiDispositivoType.OggettoGraficoId}') And " +
                        "ImmagineType EqualTo ('1')",
                        ParameterType.QueryString);
                    request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                    request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                    var queryResult = SendRequestForQueryResult<ImmagineDto>(request);
                    var immagineDto = queryResult?.Items?.FirstOrDefault();
                    if (immagineDto != null)
                    {
                        ArticoloPortingSave articoloRistorazioneDtoSave;
                        // Totem objects have their image merged into the totem slot of the
                        // payload. Every other device type uses the plain image slot.
                        if (oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem)
                        {
                            articoloRistorazioneDtoSave = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(
                                dueKeyWrapper, new ArticoloPorting { ImmagineTotemDto = immagineDto });
                        }
                        else
                        {
                            articoloRistorazioneDtoSave = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(
                                dueKeyWrapper, new ArticoloPorting { ImmagineDto = immagineDto });
                        }

                        articoloRistorazioneDtoSave.ArticoloRetailDtoSave.ArticoloId =
                            oggettiGraficiDispositivoType.OggettoGraficoId;
                        // Skips the mobile and self-order app types. A PuntoCassa image is sent
                        // only if the plain image payload has an EntitaId, a RecordId or a defined
                        // ImmagineType, and a Totem image only if the totem payload does. For
                        // example, a Totem object whose totem payload is all zero with
                        // Non_Definita sends nothing. Any other device type passes on its type
                        // alone and sends the plain payload.
                        if ((oggettiGraficiDispositivoType.DispositivoType != DispositivoType.EasyPosMobileApp &&
                             oggettiGraficiDispositivoType.DispositivoType != DispositivoType.SelfOrderApp) &&
                            ((articoloRistorazioneDtoSave.ImmagineDtoSave.EntitaId != 0
                              || articoloRistorazioneDtoSave.ImmagineDtoSave.RecordId != 0 ||
                              articoloRistorazioneDtoSave.ImmagineDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                              oggettiGraficiDispositivoType.DispositivoType != DispositivoType.PuntoCassa) &&
                             (articoloRistorazioneDtoSave.ImmagineTotemDtoSave.EntitaId != 0
                              || articoloRistorazioneDtoSave.ImmagineTotemDtoSave.RecordId != 0 ||
                              articoloRistorazioneDtoSave.ImmagineTotemDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                              oggettiGraficiDispositivoType.DispositivoType != DispositivoType.Totem)))
                        {
                            // The image is bound to the graphic object: the entity is
                            // OggettoGrafico and the record is the object id, in whichever slot
                            // the device type uses.
                            if (oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem)
                            {
                                articoloRistorazioneDtoSave.ImmagineTotemDtoSave.EntitaId = entitaDto.Id.Value;
                                articoloRistorazioneDtoSave.ImmagineTotemDtoSave.RecordId =
                                    oggettiGraficiDispositivoType.OggettoGraficoId;
                            }
                            else
                            {
                                articoloRistorazioneDtoSave.ImmagineDtoSave.EntitaId = entitaDto.Id.Value;
                                articoloRistorazioneDtoSave.ImmagineDtoSave.RecordId =
                                    oggettiGraficiDispositivoType.OggettoGraficoId;
                            }

                            // Updates the image found by the query, by its own Id.
                            request = new RestRequest($"/api/Immagini/{immagineDto.Id}", Method.PUT)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            // The body must match the slot filled above. Otherwise a Totem update
                            // would send the plain image payload.
                            if (oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem)
                            {
                                request.AddJsonBody(articoloRistorazioneDtoSave.ImmagineTotemDtoSave);
                            }
                            else
                            {
                                request.AddJsonBody(articoloRistorazioneDtoSave.ImmagineDtoSave);
                            }

                            SendRequest<ImmagineDto>(request, dueKeyWrapper);
                        }
                    }
                    else
                    {
                        // No image in the cloud for this object. The payload is built from local
                        // data alone, and the same device and content check decides whether to
                        // POST a new image.
                        var articoloRistorazioneDtoSave = _pizTabVariazioniPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
                        articoloRistorazioneDtoSave.ArticoloRetailDtoSave.ArticoloId =
                            oggettiGraficiDispositivoType.OggettoGraficoId;
                        if ((oggettiGraficiDispositivoType.DispositivoType != DispositivoType.EasyPosMobileApp &&
                             oggettiGraficiDispositivoType.DispositivoType != DispositivoType.SelfOrderApp) &&
                            ((articoloRistorazioneDtoSave.ImmagineDtoSave.EntitaId != 0
                              || articoloRistorazioneDtoSave.ImmagineDtoSave.RecordId != 0 ||
                              articoloRistorazioneDtoSave.ImmagineDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                              oggettiGraficiDispositivoType.DispositivoType != DispositivoType.PuntoCassa) &&
                             (articoloRistorazioneDtoSave.ImmagineTotemDtoSave.EntitaId != 0
                              || articoloRistorazioneDtoSave.ImmagineTotemDtoSave.RecordId != 0 ||
                              articoloRistorazioneDtoSave.ImmagineTotemDtoSave.ImmagineType != ImmagineType.Non_Definita ||
                              oggettiGraficiDispositivoType.DispositivoType != DispositivoType.Totem)))
                        {
                            if (oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem)
                            {
                                articoloRistorazioneDtoSave.ImmagineTotemDtoSave.EntitaId = entitaDto.Id.Value;
                                articoloRistorazioneDtoSave.ImmagineTotemDtoSave.RecordId =
                                    oggettiGraficiDispositivoType.OggettoGraficoId;
                            }
                            else
                            {
                                articoloRistorazioneDtoSave.ImmagineDtoSave.EntitaId = entitaDto.Id.Value;
                                articoloRistorazioneDtoSave.ImmagineDtoSave.RecordId =
                                    oggettiGraficiDispositivoType.OggettoGraficoId;
                            }

                            request = new RestRequest("/api/Immagini", Method.POST)
                            {
                                RequestFormat = DataFormat.Json,
                                Timeout = 120000,
                                JsonSerializer = NewtonsoftJsonSerializer.Default
                            };
                            // The same slot choice as in the update branch: the totem payload for
                            // Totem, the plain one for every other type that passed the check.
                            if (oggettiGraficiDispositivoType.DispositivoType == DispositivoType.Totem)
                            {
                                request.AddJsonBody(articoloRistorazioneDtoSave.ImmagineTotemDtoSave);
                            }
                            else
                            {
                                request.AddJsonBody(articoloRistorazioneDtoSave.ImmagineDtoSave);
                            }

                            SendRequest<ImmagineDto>(request, dueKeyWrapper);
                        }
                    }
                }
            }

        /// <summary>
        /// Entry point for a table run. In change-tracking mode it returns the processed change
        /// list; in AllTables mode, and for any other type, it returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Every changed row of the table is fetched and handed to ExecuteAction with
                    // the row's idVariazione as the only int key. The count goes to
                    // ChangeTrackingTotaleModificheEntita first.
                    var tableChangeTrackingList = ChangeTrackingPortingService.GetChangededTable<PIZTabVariazioniChangeTracking>(tabellaDue,
                        CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = tableChangeTrackingList.Count;

                    foreach (PIZTabVariazioniChangeTracking tableChangeTracking in tableChangeTrackingList)
                    {
                        ExecuteAction(tabellaDue, tableChangeTracking, new DueKeyWrapper { IntKeys = new[] { tableChangeTracking.idVariazione }});
                    }

                    return tableChangeTrackingList;
                case CloudPortingType.AllTables:
                    // A fresh porting service is built to list ids from the configured query for
                    // this table name.
                    var instance = new PIZTabVariazioniPortingService(_optionManagerIdentifier);
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (var dueKeyWrapper in instance.GetAllId(query))
                    {
                       // Each row gets a synthetic change with operation "U", so every row goes
                       // through the update path. ExecutePut then falls back to ExecutePost for
                       // rows not yet in the cloud.
                       ExecuteAction(tabellaDue, new BaseChangeTracking {SYS_CHANGE_OPERATION = "U"}, dueKeyWrapper);
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Imports one variation by id by reading its change-tracking row and running it through
        /// ExecuteAction. It returns true even when no row was found.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            int id = dueKeyWrapper.IntKeys[0];
            // The filter is built from the idVariazione property name and the int key, for example
            // "idVariazione = 42".
            var tableChangeTrackingList = ChangeTrackingPortingService.GetChangededTable<PIZTabVariazioniChangeTracking>(
                "PIZ_tabVariazioni", $"{nameof(PIZTabVariazioniChangeTracking.idVariazione)} = {id}");

            if (tableChangeTrackingList != null && tableChangeTrackingList.Any())
            {
                //Ci metto il giro di giostra perchè servirebbe una classe per l'update di tutte le distinte base
                var tableChangeTracking = tableChangeTrackingList.FirstOrDefault();
                // Only the first matching row is used. The caller's CloudPortingType is carried
                // into the new wrapper.
                ExecuteAction("PIZ_tabVariazioni", tableChangeTracking,
                    new DueKeyWrapper { IntKeys = new[] { tableChangeTracking.idVariazione },
                    CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            return true;
        }

        /// <summary>
        /// Imports the records this variation refers to, then updates or creates the article
        /// itself. It returns false only when the local record cannot be read.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            var artRecord = _pizTabVariazioniPortingService.GetRecordDue(dueKeyWrapper);

            if (artRecord == null)
            {
                return false;
            }

            // The variation type is imported only when it is set and non-zero, keyed by its int
            // id.
            if (artRecord.IdTipoVariazione != null && artRecord.IdTipoVariazione != 0)
            {
                var tabTipoVariazioni = new PIZTabTipoVariazioniPortingRestService(_inizializzazioneServiceInstance,
                    _optionManagerIdentifier);

                tabTipoVariazioni.ExecuteImportEntity(new DueKeyWrapper
                {
                    IntKeys = new[] { artRecord.IdTipoVariazione.Value },
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            // The VAT code and, below, the unit of measure are imported only when they are
            // non-empty strings, each passed as the StringKey.
            if (artRecord.CodiceIva != null && artRecord.CodiceIva != "")
            {
                var tabTipoIva = new TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabTipoIva.ExecuteImportEntity(new DueKeyWrapper
                {
                    StringKey = artRecord.CodiceIva,
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            if (artRecord.UM != null && artRecord.UM != "")
            {
                var tabUm = new TabUMPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabUm.ExecuteImportEntity(new DueKeyWrapper
                {
                    StringKey = artRecord.UM,
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            // Runs after the dependent imports, so the article is written once those records have
            // been pushed. Its result is ignored and this method returns true.
            ExecutePut(dueKeyWrapper);

            return true;
        }
    }
}
