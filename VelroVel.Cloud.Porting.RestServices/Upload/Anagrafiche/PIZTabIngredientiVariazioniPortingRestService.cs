/*
 * Sends recipe detail data (DistintaBaseDettaglio) for rows of a local DUE table to a cloud REST
 * API, then writes the cloud ids it gets back into columns of the same local row. ExecutePost
 * builds a change-tracking DTO through the porting service and posts it to the ImpostaRicetta
 * endpoint only when it holds detail rows. AggiornaIdCloud then matches the response by article
 * and by five format variants and stores each id in its own column. ExecutePut reuses the post
 * path, and ExecuteDelete removes cloud details by a key built from the row's first integer key.
 * ExecutePorting drives bulk runs, either over change-tracked rows or over every id returned by a
 * configured query.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;
using RestSharp;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabIngredientiVariazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once per instance in the constructor with the same option manager. It builds the
        /// DTOs, writes cloud ids back to the local row, and supplies the ChiaveRaccordo format
        /// used by deletes.
        /// </summary>
        private readonly PIZTabIngredientiVariazioniPortingService _pizTabIngredientiVariazioniPortingService;

        public PIZTabIngredientiVariazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) :
            base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabIngredientiVariazioniPortingService = new PIZTabIngredientiVariazioniPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Only DistintaBaseChangeTrackingObject of the result is used here; the row is
            // identified by the keys in dueKeyWrapper.
            var articoloPorting = _pizTabIngredientiVariazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
           
            // A null tracking object, a null detail list or an empty one all skip the post and
            // move to the else branch.
            if (articoloPorting.DistintaBaseChangeTrackingObject?.DistintaBaseDettaglioChangeTrackingObjects != null &&
                articoloPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects.Any())
            {
                // The timeout is in milliseconds, so 120000 is two minutes; bodies are serialized
                // with the Newtonsoft serializer.
                var request = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
                request.AddJsonBody(articoloPorting.DistintaBaseChangeTrackingObject);
               
                // The response is read as the saved detail list, whose Id, ProdottoId and Prodotto
                // are what AggiornaIdCloud reads.
                var responseDataRicetta = SendSimpleRequest<List<DistintaBaseDettaglio>>(request);
                // If the details carry several ArticoloId values, only the first distinct one is
                // used to match the response; the list is non-empty here, so the value is taken
                // from a real row.
                var articoloId = articoloPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects
                    .Select(x => x.ArticoloId).Distinct().FirstOrDefault();

                AggiornaIdCloud(dueKeyWrapper, responseDataRicetta, articoloId);
            }
            else
            {
                // anche nel caso dell'articolo creato facciamo doppio giro per inserirvi poi le ricette
                articoloPorting = _pizTabIngredientiVariazioniPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
                // Same test as before; if the rebuilt DTO still has no details, nothing is sent
                // and nothing is written back.
                if (articoloPorting.DistintaBaseChangeTrackingObject?.DistintaBaseDettaglioChangeTrackingObjects != null &&
                    articoloPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects.Any())
                {
                    var request = new RestRequest("/api/DistinteBase/ImpostaRicetta/ChangeTracking", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
                    request.AddJsonBody(articoloPorting.DistintaBaseChangeTrackingObject);

                    var responseDataRicetta = SendSimpleRequest<List<DistintaBaseDettaglio>>(request);
                    var articoloId = articoloPorting.DistintaBaseChangeTrackingObject.DistintaBaseDettaglioChangeTrackingObjects
                        .Select(x => x.ArticoloId).Distinct().FirstOrDefault();

                    AggiornaIdCloud(dueKeyWrapper, responseDataRicetta, articoloId);
                }
            }

            // The result is true whether or not a request was sent.
            return true;
        }

        /// <summary>
        /// Maps each of the five format variants to the first response detail for articoloId whose
        /// product combination includes that variant, then writes both the detail id and the
        /// product id into fixed column names.
        /// </summary>
        private void AggiornaIdCloud(DueKeyWrapper dueKeyWrapper, List<DistintaBaseDettaglio> responseDataRicetta, long? articoloId)
        {
            // Variant ids are resolved by code from the restaurant product variants in the option
            // manager, one lookup per format code.
            var formato01Id = _optionManagerIdentifier.VariantiProdottoDtoRistorazione.FirstOrDefault(x => x.Codice == "FORMATO01").Id;
            var formato02Id = _optionManagerIdentifier.VariantiProdottoDtoRistorazione.FirstOrDefault(x => x.Codice == "FORMATO02").Id;
            var formato03Id = _optionManagerIdentifier.VariantiProdottoDtoRistorazione.FirstOrDefault(x => x.Codice == "FORMATO03").Id;
            var formato04Id = _optionManagerIdentifier.VariantiProdottoDtoRistorazione.FirstOrDefault(x => x.Codice == "FORMATO04").Id;
            var formato05Id = _optionManagerIdentifier.VariantiProdottoDtoRistorazione.FirstOrDefault(x => x.Codice == "FORMATO05").Id;

            // formato01
            var prodottoFormato1 = responseDataRicetta
                ?.FirstOrDefault(x => x.Prodotto.ArticoloId == articoloId &&
                                      x.Prodotto.Combinazione.CombinazioniDettagli.Any(y => y.VarianteProdottoId == formato01Id));
            // A missing response or no matching detail leaves both this id and the product id
            // null. The same pattern repeats for the four formats below.
            var idCloudFormato1 = prodottoFormato1?.Id;
            
            // formato02
            var prodottoFormato2 = responseDataRicetta
                ?.FirstOrDefault(x => x.Prodotto.ArticoloId == articoloId &&
                                      x.Prodotto.Combinazione.CombinazioniDettagli.Any(y => y.VarianteProdottoId == formato02Id));
            var idCloudFormato2 = prodottoFormato2?.Id;
            
            // formato03
            var prodottoFormato3 = responseDataRicetta
                ?.FirstOrDefault(x => x.Prodotto.ArticoloId == articoloId &&
                                      x.Prodotto.Combinazione.CombinazioniDettagli.Any(y => y.VarianteProdottoId == formato03Id));
            var idCloudFormato3 = prodottoFormato3?.Id;
            
            // formato04
            var prodottoFormato4 = responseDataRicetta
                ?.FirstOrDefault(x => x.Prodotto.ArticoloId == articoloId &&
                                      x.Prodotto.Combinazione.CombinazioniDettagli.Any(y => y.VarianteProdottoId == formato04Id));
            var idCloudFormato4 = prodottoFormato4?.Id;
            
            // formato05
            var prodottoFormato5 = responseDataRicetta
                ?.FirstOrDefault(x => x.Prodotto.ArticoloId == articoloId &&
                                      x.Prodotto.Combinazione.CombinazioniDettagli.Any(y => y.VarianteProdottoId == formato05Id));
            var idCloudFormato5 = prodottoFormato5?.Id;

            // Column names are shifted by one: FORMATO01 goes to IdCloud, FORMATO02 to
            // IdCloudFormato1, and so on up to FORMATO05 in IdCloudFormato4. Null ids are passed
            // through unchanged.
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, idCloudFormato1, "IdCloud");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, idCloudFormato2, "IdCloudFormato1");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, idCloudFormato3, "IdCloudFormato2");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, idCloudFormato4, "IdCloudFormato3");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, idCloudFormato5, "IdCloudFormato4");

            // Product ids follow the same shift: FORMATO01 goes to IdCloudProdotto and FORMATO05
            // to IdCloudProdottoFormato4.
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, prodottoFormato1?.ProdottoId, "IdCloudProdotto");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, prodottoFormato2?.ProdottoId, "IdCloudProdottoFormato1");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, prodottoFormato3?.ProdottoId, "IdCloudProdottoFormato2");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, prodottoFormato4?.ProdottoId, "IdCloudProdottoFormato3");
            _pizTabIngredientiVariazioniPortingService.AggiornaIdCloudDuePersonalizzata(dueKeyWrapper, prodottoFormato5?.ProdottoId, "IdCloudProdottoFormato4");
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // An update resends the whole recipe through the post path and rewrites all ten id
            // columns.
            return ExecutePost(dueKeyWrapper);
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; it is substituted into the service's
            // ChiaveRaccordo format string to build the query parameter.
            var rootId = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/DistinteBaseDettagli", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabIngredientiVariazioniPortingService.ChiaveRaccordo, rootId), ParameterType.QueryString);

            // Unlike SendSimpleRequest in the post path, this call also receives the wrapper and
            // discards any response body.
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Utilizzato per il porting di massa
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // Reads the changed rows for the table and processes each one through
                // ExecuteAction, keyed by its idRiga, then returns the list that was read.
                case CloudPortingType.ChangeTracking:
                    var data = ChangeTrackingPortingService.GetChangededTable<PIZTabIngredientiVariazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is set before the loop, so it is already known while rows are
                    // being processed.
                    ChangeTrackingTotaleModificheEntita = data.Count;
                    foreach (var item in data)
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { IntKeys = new[] { item.idRiga } });
                    return data;

                case CloudPortingType.AllTables:
                    var articoloPortingService = new PIZTabIngredientiVariazioniPortingService(_optionManagerIdentifier);
                    // Takes the query from the first AllTables entry whose TabellaDUE equals the
                    // table name; with no matching entry the query is null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        ?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    // Each id from GetAllId is already a key wrapper and is passed on as the row
                    // key.
                    foreach (var item in articoloPortingService.GetAllId(query))
                    {
                        // Non abbiamo fatto  un servizio per i porting, per cui passiamo un changetrackingobject non null
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    // After a full-table run, and for any other porting type, the method returns
                    // null; only the ChangeTracking case returns data.
                    break;
            }

            return null;
        }
    }
}
