/*
 * Uploads customer order detail lines, keyed locally by order id and row id, to the cloud REST
 * endpoint /api/OrdiniClientiDettagli and writes the returned cloud id back into the DUE table.
 * ExecutePorting gathers keys from change tracking or from a configured query and hands each to
 * the base class's ExecuteAction. ExecutePost inserts the line, and ExecutePut reads, merges and
 * updates it. The two call each other: an insert that hits a duplicate becomes an update, and an
 * update with no stored cloud id becomes an insert. When the cloud rejects a line, ManageErrors
 * tries to repair the missing article conversion or order header, and ExecutePost retries with
 * Livello raised.
 */
using AutoMapper;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteDettaglio;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Leans on the article and order header services only to repair preconditions that the cloud
    /// reports as missing for a detail line.
    /// </summary>
    public class TabDettaglioOrdiniClientePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads the local row, builds the DTOs, answers lookups by DUE key and stores cloud ids
        /// back into the local table.
        /// </summary>
        private readonly TabDettaglioOrdiniClientePortingService _tabDettaglioOrdiniClientePortingService;
        /// <summary>
        /// Used only by ManageErrors, to re-send an article or to post unit-of-measure conversions
        /// for it.
        /// </summary>
        private readonly TabArticoliPortingRestService _tabArticoliPortingRestService;
        /// <summary>
        /// Re-sends the order header when the cloud reports that the header a line references is
        /// missing.
        /// </summary>
        private readonly TabTestateOrdiniClientePortingRestService _tabTestateOrdiniClientePortingRestService;
        /// <summary>
        /// Used to clear the header's stored cloud id before that header is re-sent.
        /// </summary>
        private readonly TabTestateOrdiniClientePortingService _tabTestateOrdiniClientePortingService;

        public TabDettaglioOrdiniClientePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Every instance builds its own helper services from the same option manager, so
            // nothing is shared with other instances.
            _tabDettaglioOrdiniClientePortingService = new TabDettaglioOrdiniClientePortingService(optionManagerIdentifier);
            _tabArticoliPortingRestService = new TabArticoliPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _tabTestateOrdiniClientePortingRestService = new TabTestateOrdiniClientePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _tabTestateOrdiniClientePortingService = new TabTestateOrdiniClientePortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Downloading detail lines is not supported by this service, and any call throws.
        /// </summary>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true when the line ends up in the cloud, either inserted or matched to an
        /// existing record and updated. Returns false when the line is discarded.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // se idOrdine == -1 o == 0 vuol dire che in ImportDue
            // hanno modificato la pk per qualche motivo ma non possiamo
            // più reperire la pk originale per cui non posso più trovare quel record
            // e basta
            if (dueKeyWrapper.IntKeys[0] == -1 || dueKeyWrapper.IntKeys[0] == 0)
            {
                WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} {string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateOrdiniCliente", "tabDettaglioOrdiniCliente", $"{ dueKeyWrapper.IntKeys[0]}, {dueKeyWrapper.IntKeys[1]}")}");
                // Storing -1 as the cloud id keeps the discarded state on the local row.
                _tabDettaglioOrdiniClientePortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1,
                });
                return false;
            }
            // The insert DTO is built from the local row alone, with no cloud state read first.
            var ordineClienteDettaglioDtoSave = _tabDettaglioOrdiniClientePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // The timeout is in milliseconds, so 120000 is two minutes. The same settings are
            // repeated on every request in this class.
            var restRequest = new RestRequest("/api/OrdiniClientiDettagli", RestSharp.Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(ordineClienteDettaglioDtoSave);

            var apiRestResponse = SendRequestForApiResponse<OrdineClienteDettaglioDto>(restRequest, dueKeyWrapper);

            // An empty result_code means success. Any other code goes to the duplicate handling or
            // to ManageErrors.
            if(!string.IsNullOrEmpty(apiRestResponse?.result_code))
            {   
                // IndexUnique means the cloud already holds this line. Its existing Id is stored
                // locally, and the line is then updated through ExecutePut instead of inserted
                // again. The method returns true whatever the PUT returns.
                if (apiRestResponse.result_code == "IndexUnique")
                {
                    if(apiRestResponse?.data?.Id == null)
                    {
                        // Without the existing id the duplicate cannot be linked to the local row,
                        // so the call throws instead of returning.
                        throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                    }

                    dueKeyWrapper.IdCloud = apiRestResponse?.data?.Id;

                    _tabDettaglioOrdiniClientePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    ExecutePut(dueKeyWrapper);
                    return true;
                }
                else
                {
                    // ManageErrors returns true only when it repaired something and a new insert
                    // is worth trying.
                    if (!ManageErrors(apiRestResponse, dueKeyWrapper))
                    {
                        return false;
                    }
                    // The retry depth is carried in the wrapper so ManageErrors can change
                    // strategy on later attempts and discard the line past 20 attempts.
                    dueKeyWrapper.Livello++;
                    return ExecutePost(dueKeyWrapper);
                }
            }
            else
            {
                // A success without an Id still counts as done, but no cloud id is stored.
                if (apiRestResponse?.data?.Id != null)
                {
                    dueKeyWrapper.IdCloud = apiRestResponse?.data?.Id;
                    _tabDettaglioOrdiniClientePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
                return true;
            }
        }

        /// <summary>
        /// When the local row has no cloud id yet, the update falls back to an insert through
        /// ExecutePost.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabDettaglioOrdiniClientePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud record is fetched first so that FromDbToDtoUpdate can lay the
            // local values over it.
            var restRequest = new RestRequest($"/api/OrdiniClientiDettagli/{idCloud}", RestSharp.Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };          
            var ordineClienteDettaglioDtoDestinazione = SendRequest<OrdineClienteDettaglioDto>(restRequest, dueKeyWrapper);
            var ordineClienteDettaglioDtoSave = _tabDettaglioOrdiniClientePortingService?.FromDbToDtoUpdate(dueKeyWrapper, ordineClienteDettaglioDtoDestinazione);
   

            restRequest = new RestRequest("/api/OrdiniClientiDettagli", RestSharp.Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // Here the id travels as a query-string parameter, while the GET above put it in the
            // path.
            restRequest.AddParameter("id", idCloud, RestSharp.ParameterType.QueryString);
            restRequest.AddJsonBody(ordineClienteDettaglioDtoSave);

            // The PUT reports true only when the response carries no error result code.
            var apiRestResponse = SendRequestForApiResponse<OrdineClienteDettaglioDto>(restRequest, dueKeyWrapper);

            return string.IsNullOrEmpty(apiRestResponse?.result_code);
        }

        /// <summary>
        /// The cloud record is found by a linking key built from the two local keys, not by the
        /// stored cloud id. This lets a delete work even when the row was never linked locally. The
        /// response is not checked.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {  
            var idOrdine = dueKeyWrapper.IntKeys[0];
            var idRiga = dueKeyWrapper.IntKeys[1];

            var restRequest = new RestRequest("/api/OrdiniClientiDettagli", RestSharp.Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioOrdiniClientePortingService.ChiaveRaccordo, idOrdine, idRiga), RestSharp.ParameterType.QueryString);

            SendRequest(restRequest, dueKeyWrapper);

        }

        /// <summary>
        /// ChangeTracking returns the list of changes and stores its count. AllTables returns null,
        /// and so does any other porting type, which does nothing.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch(cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackingList = ChangeTrackingPortingService.GetChangededTable<TabDettaglioOrdiniClienteChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = changeTrackingList.Count;
                    foreach (var changeTracking in changeTrackingList)
                    {
                        // Both key parts go into IntKeys in order, order id first and row id
                        // second. The rest of the class reads them in that order.
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper()
                        {
                            IntKeys = new int[] { changeTracking.idOrdine, changeTracking.idRiga },
                            CloudPortingType = cloudPortingType
                        });
                    }
                    return changeTrackingList;
                case CloudPortingType.AllTables:
                    // A fresh service instance is used here instead of the field.
                    var tabDettaglioOrdiniClientePortingService = new TabDettaglioOrdiniClientePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables entry whose TabellaDUE matches, and it is
                    // null when no entry matches.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    var all = tabDettaglioOrdiniClientePortingService.GetAllId(query);

                    foreach (var item in all)
                    {
                        // Every row is given a fixed "U" operation, so a full run always goes
                        // through the update path.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns true when a repair was made and ExecutePost should retry. Returns false when the
        /// line should be left as it is.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<OrdineClienteDettaglioDto> response, DueKeyWrapper dueKeyWrapper)
        {
            // Past 20 attempts the line is discarded, as in the other detail services, so the
            // retries through ExecutePost end.
            if (dueKeyWrapper.Livello > 20)
            {
                WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} {response.result_code} {dueKeyWrapper}: {response.error_message}");
                return false;
            }
            // On the first attempt (Livello at most 1) the article is re-sent whole. On later
            // attempts the missing conversions are created directly from the ids named in the
            // error message.
            if (response.result_code == "NotFoundUnitaMisuraConversione")
            {
                var idArticolo = _tabDettaglioOrdiniClientePortingService.GetIdArticoloFromChiaveTabellaDue(dueKeyWrapper);
                if (!idArticolo.HasValue)
                {
                    WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} L'IdArticolo della tabella DUE [tabDettaglioOrdiniCliente] è null.");
                    // scarta la modifica perché questo articolo è PUNTUALE e non è detto che ci siano le condizioni preliminari
                    // per poterlo portare. Semplicemente nò l'ho trovato
                    return false;
                }

                // The else branch raises Livello here, and ExecutePost raises it again before
                // retrying. So Livello 1 becomes 3, and a second failure takes this parsing
                // branch.
                if (dueKeyWrapper.Livello > 1)
                {
                    // Each bracketed fragment of the message is stripped of its brackets. The
                    // first fragment is ignored, and the next three are read as from-unit, to-unit
                    // and the article's cloud id. For example, "[a] [5] [7] [42]" gives 5, 7 and
                    // 42. A message with fewer than four fragments makes the indexing throw.
                    var matches = Regex.Matches(response.error_message, @"\[(.*?)\]")
                         .Cast<Match>()
                         .Select(match => match?.ToString()?.Replace("[", "")?.Replace("]", ""));
                    var unitaMisuraDaId = Convert.ToInt64(matches.ToArray()[1]);
                    var unitaMisuraAId = Convert.ToInt64(matches.ToArray()[2]);
                    var me = Convert.ToInt64(matches.ToArray()[3]);

                    // Both directions are created with coefficient 1, so the two units convert one
                    // to one for this article.
                    var dtoSaveList = new List<UnitaMisuraConversioneDtoSave>()
                    {
                        new UnitaMisuraConversioneDtoSave()
                        {
                            CoefficienteMoltiplicativo = 1,
                            UnitaMisuraDaId = unitaMisuraDaId,
                            UnitaMisuraAId = unitaMisuraAId,
                            ArticoloId = me
                        },
                        new UnitaMisuraConversioneDtoSave()
                        {
                            CoefficienteMoltiplicativo = 1,
                            UnitaMisuraDaId = unitaMisuraAId,
                            UnitaMisuraAId = unitaMisuraDaId,
                            ArticoloId = me
                        }
                    };

                    // IntKeys carries the local article id from the DUE row, and IdCloud carries
                    // the article's cloud id parsed from the message.
                    _tabArticoliPortingRestService.PortingUnitaMisuraConversione(new DueKeyWrapper()
                    {
                        IntKeys = new int[] { idArticolo.Value },
                        IdCloud = me
                    }, dtoSaveList);
                    return true;
                }
                else
                {
                    dueKeyWrapper.Livello++;
                    return _tabArticoliPortingRestService.ExecutePut(new DueKeyWrapper()
                    {
                        IntKeys = new int[] { idArticolo.Value }
                    });
                }
            }
            else if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.OrdineCliente\""))
            {
                // The line's foreign key to dbo.OrdineCliente failed, so its header is absent from
                // the cloud. If the header does not exist locally either, the line cannot be sent
                // and is discarded.
                if(!_tabDettaglioOrdiniClientePortingService.IsEsisteTestataOrdineCliente(dueKeyWrapper))
                {
                    WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} { string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateOrdiniCliente", "tabDettaglioOrdiniCliente", dueKeyWrapper.IntKeys[0])}");
                    _tabDettaglioOrdiniClientePortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1,
                    });
                    return false;
                }

                WriteDoubleLogInfo("Sbianco idcloud testata.");
                // The whole key array is passed, but the header is identified by the order id in
                // the first position.
                _tabTestateOrdiniClientePortingService?.AggiornaNullIdCloudDue(new DueKeyWrapper()
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = null
                });

                // Esiste la mia testata ma non su cloud
                // Faccio una put (che avrà anche un po  d logica per collegare lo stesso record) della testata dell'ordine cliente
                return _tabTestateOrdiniClientePortingRestService.ExecutePut(new DueKeyWrapper()
                {
                    IntKeys = new int[] { dueKeyWrapper.IntKeys[0] }
                });

            }

            // Any other error code is neither logged nor retried here, and the line stays unsent.
            return false;
        }
    }
}
