/*
 * Sends local invoice headers to the cloud REST API and keeps each local record linked to its
 * cloud copy through the IdCloud stored locally. ExecutePost inserts a header and saves the
 * returned Id. ExecutePut reads the cloud copy and updates it, or falls back to ExecutePost when
 * no Id is stored; the two can call each other once when the cloud reports a duplicate.
 * ExecuteDelete removes a header by link key. ExecutePorting chooses which headers to send, and
 * ExecuteImportRelatedEntity sends one invoice with its linked records, changed lines, fidelity
 * and coupon operations, and changed payment schedules. Flags saved on the local header and lines
 * let the fidelity and coupon steps resume without repeating finished work.
 */
using AutoMapper;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Coupon.CouponRegola;
using VelroVel.Cloud.Core.Dto.Documenti.Fattura;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Core.Dto.Fidelity;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Logger;
using VelroVel.Cloud.Core.Object.Coupon;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Documenti.Fattura;
using VelroVel.Cloud.Core.Dto.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.Base;
using VelroVel.Cloud.Core.Object.Coupon;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.ORM;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Every public method takes a DueKeyWrapper whose first IntKeys entry is the local header id.
    /// The same wrapper also receives IdCloud when a cloud Id is written back. Its CloudPortingType
    /// is copied into each wrapper built for linked records, lines and payment schedules, so the
    /// porting type of the run reaches them all.
    /// </summary>
    public class TabTestateFatturePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Reads the local header and builds the insert and update DTOs. It also lists the ids of
        /// the header's lines and payment schedules, and writes back the cloud Id and the fidelity,
        /// coupon and coupon-burn flags. All three methods for cloud calls and the related-entity
        /// flow use this one instance.
        /// </summary>
        private readonly TabTestateFatturePortingService _tabTestateFatturePortingService;
        /// <summary>
        /// Used only as the argument passed to ManageErrorsSezionale, when the cloud rejects the
        /// numbering sequence of an invoice on insert or returns any error on update.
        /// </summary>
        private readonly TabBollettariPortingService _tabBollettariPortingService;
        /// <summary>
        /// Builds a DTO for each invoice line so the fidelity and coupon blocks can sort the lines
        /// into reward, coupon-selling, coupon-return and ordinary lines. The lines themselves are
        /// sent through TabDettaglioFatturePortingRestService, not through this service.
        /// </summary>
        private readonly TabDettaglioFatturePortingService _tabDettaglioFatturePortingService;

        #region Costruttori

        /// <summary>
        /// The base constructor receives both arguments. The base keeps them as
        /// _inizializzazioneServiceInstance and _optionManagerIdentifier, and
        /// ExecuteImportRelatedEntity later uses them to create a rest service for each kind of
        /// linked record.
        /// </summary>
        public TabTestateFatturePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) :
            base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // All three services are built from the same optionManagerIdentifier, so they read the
            // same options and table configuration as this rest service.
            _tabTestateFatturePortingService = new TabTestateFatturePortingService(optionManagerIdentifier);
            _tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
            _tabDettaglioFatturePortingService = new TabDettaglioFatturePortingService(optionManagerIdentifier);
        }

        #endregion

        #region Metodi

        #region Base

        #region Post

        /// <summary>
        /// Inserts the invoice header in the cloud. Returns false only when the local record is
        /// missing, or when ManageErrorsSezionale returns false.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // FromDbToDtoInsert reads the local header by the key in dueKeyWrapper. A null result
            // is treated as a header that no longer exists locally.
            var fatturaDtoSave = _tabTestateFatturePortingService?.FromDbToDtoInsert(dueKeyWrapper);

            if (fatturaDtoSave == null)
            {
                // The log names the first local key. For example, with IntKeys[0] = 42, the
                // record-not-found message is filled with 42 and the table name TabTestateFatture.
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateFatture"));
                // Marks the record as handled with IdCloud -1 so it is not retried as a pending
                // insert; the caller gets false because nothing was sent.
                _tabTestateFatturePortingService?.AggiornaIdCloudDue(new DueKeyWrapper { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                return false;
            }

            // Every request in this class uses a JSON body, a timeout of 120000 ms (two minutes)
            // and the Newtonsoft serializer, so all DTOs here are serialized with the same
            // settings.
            RestRequest restRequest = new RestRequest("/api/Fatture", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(fatturaDtoSave);

            // SendRequestForApiResponse returns the whole response envelope. This lets
            // result_code, error_message and data be examined here, instead of only the
            // deserialized invoice.
            var apiResponse = SendRequestForApiResponse<FatturaDto>(restRequest, dueKeyWrapper);
            // "IndexUnique" means the cloud already holds this invoice. The response must carry
            // the existing Id, which is stored locally and then used to send the local data as an
            // update instead of a new insert.
            if (apiResponse?.result_code == "IndexUnique")
            {

                // Without the existing cloud Id there is no record to update, so the duplicate
                // cannot be reconciled and the run stops with an exception.
                if (apiResponse == null || apiResponse.data == null || apiResponse.data.Id == null)
                    throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);


                // Reaching this line means apiResponse, data and data.Id are all non-null, because
                // the check above throws otherwise. The null-conditional operators therefore
                // always yield the existing cloud Id.
                dueKeyWrapper.IdCloud = apiResponse?.data?.Id;
                _tabTestateFatturePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                // ExecutePut now finds the IdCloud just saved, so it goes straight to the PUT and
                // does not loop back into ExecutePost.
                ExecutePut(dueKeyWrapper);

                // The result of ExecutePut is not passed on. The duplicate branch returns true
                // even when the update itself returned false.
                return true;
            }

            // Numbering-sequence errors are handed to ManageErrorsSezionale together with the
            // local sequence (Bollettario), and its result becomes the outcome of this insert.
            if (apiResponse?.result_code == "SezionaleAssenteONoRange" || apiResponse?.result_code == "FatturaConSezionaleNonAbilitato")
            {
                // The header is read again to get its Bollettario. ManageErrorsSezionale needs
                // this value, together with the bollettari service, to deal with the rejected
                // numbering sequence.
                var fatturaDue = _tabTestateFatturePortingService?.GetRecordDue(dueKeyWrapper);
                return ManageErrorsSezionale(apiResponse.result_code, apiResponse.error_message, fatturaDue?.Bollettario, _tabBollettariPortingService);
            }

            // The local IdCloud is written only when the cloud returns an Id. Any other non-empty
            // result code not handled above still returns true.
            if (apiResponse != null && apiResponse.data != null && apiResponse.data.Id != null)
            {
                // Example: a response with data.Id = 9001 stores 9001 as the IdCloud of local
                // header 42. A later ExecutePut for header 42 then reads and updates
                // /api/Fatture/9001.
                dueKeyWrapper.IdCloud = apiResponse?.data?.Id;
                _tabTestateFatturePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // A null response, or one without an Id, also ends here with true but leaves no
            // IdCloud locally. A later ExecutePut on the same header therefore routes to
            // ExecutePost again.
            return true;
        }

        #endregion

        #region Put

        /// <summary>
        /// Updates the invoice in the cloud. With no IdCloud stored locally it falls back to an
        /// insert, so calling this on a record never sent is allowed.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The stored IdCloud decides between an update and an insert. A null result sends the
            // whole call through ExecutePost and returns its result.
            long? idCloudZefiro = _tabTestateFatturePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloudZefiro.HasValue)
                return ExecutePost(dueKeyWrapper);

            // The stored cloud Id is placed in the path. For example, IdCloud 9001 gives GET
            // /api/Fatture/9001.
            RestRequest restRequest = new RestRequest(string.Format("/api/Fatture/{0}", idCloudZefiro), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // The current cloud copy is read first and passed to FromDbToDtoUpdate, so the update
            // is built on top of what the cloud already holds.
            var fatturaCloud = SendRequest<FatturaDto>(restRequest, dueKeyWrapper);
            var fatturaSave = _tabTestateFatturePortingService?.FromDbToDtoUpdate(dueKeyWrapper, fatturaCloud);

            // A null update DTO is logged as a missing record and returns false. Unlike
            // ExecutePost, this path writes no IdCloud of -1.
            if (fatturaSave == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateFatture"));
                return false;
            }

            // The variable is reassigned to a new PUT request on the same path, so nothing from
            // the GET request carries over into the update.
            restRequest = new RestRequest(string.Format("/api/Fatture/{0}", idCloudZefiro), Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(fatturaSave);
            // The response envelope is examined only for result_code. On success the local IdCloud
            // is not written again, because the path already used the stored one.
            var apiResponse = SendRequestForApiResponse<FatturaDto>(restRequest, dueKeyWrapper);
            // On a PUT every non-empty result code goes to ManageErrorsSezionale, not only the
            // numbering-sequence codes that ExecutePost checks.
            if (!string.IsNullOrEmpty(apiResponse?.result_code))
            {
                var fattura = _tabTestateFatturePortingService?.GetRecordDue(dueKeyWrapper);
                // The result of ManageErrorsSezionale becomes the return value for every error
                // code, using the Bollettario of the header as read now.
                return ManageErrorsSezionale(apiResponse.result_code, apiResponse.error_message, fattura?.Bollettario, _tabBollettariPortingService);
            }

            // True is returned whenever result_code is null or empty, and this includes a null
            // apiResponse.
            return true;
        }

        #endregion

        #region Del

        /// <summary>
        /// Deletes by link key, not by cloud Id. The key is the ChiaveRaccordo format of the
        /// service filled with the first local key, so a delete works even when no IdCloud was
        /// stored.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first local key is used, and no local row is read here, so the delete does
            // not need the header to exist locally.
            var chiaveRaccordoComposta = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/Fatture", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            // string.Format places the key in the {0} placeholder of ChiaveRaccordo. For key 42
            // the placeholder becomes 42, and the result is sent as the chiaveRaccordo query
            // parameter of the DELETE.
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabTestateFatturePortingService.ChiaveRaccordo, chiaveRaccordoComposta), ParameterType.QueryString);
            // The response is not examined here, and the method returns nothing to the caller.
            SendRequest(restRequest, dueKeyWrapper);
        }

        #endregion

        #endregion

        #region Porting

        /// <summary>
        /// Attivita resends every record selected by the query configured for the table, each as an
        /// update ("U"). ForcedPorting and IntegrationObjects resend only change-tracked rows and
        /// return that list. Every other type does nothing and returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // In C# the position of case labels does not matter. Listing default first only
            // collects the types not named below, and those fall through to the final return null.
            switch (cloudPortingType)
            {
                default:
                    break;
                // AllTables resends headers chosen by a configured query instead of by change
                // tracking. It looks up the query by matching TabellaDUE exactly against
                // tabellaDue.
                case CloudPortingType.AllTables:
                    // If no table config matches tabellaDue, the query is null and GetAllId
                    // receives null.
                    var tableDuePorting = _tabTestateFatturePortingService?.OptionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    // GetAllId receives the configured query and yields local header ids. Each id
                    // goes to ExecuteAction with a change record that carries only the operation
                    // "U", as if change tracking had reported an update for that header.
                    foreach (var currentIdRecord in _tabTestateFatturePortingService.GetAllId(tableDuePorting))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        },
                        currentIdRecord);
                    }
                    // After the loop the case breaks to the final return null, so AllTables does
                    // not return the ids it sent.
                    break;

                // ChangeTracking and ChangeTrackingDocumenti share one path. The porting type is
                // passed to GetChangededTable and into every wrapper, so both the read and the
                // later actions know which of the two started the run.
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    // GetChangededTable returns the pending changes for tabellaDue as header
                    // change rows. The idTestata of each row becomes the local key of its action.
                    List<TabTestataFattureChangeTracking> listModified = ChangeTrackingPortingService.GetChangededTable<TabTestataFattureChangeTracking>(tabellaDue, cloudPortingType);
                    // Exposes the number of changed rows so progress can be reported against the
                    // total.
                    ChangeTrackingTotaleModificheEntita = listModified.Count();
                    foreach (var record in listModified)
                    {
                        // Each row is passed whole to ExecuteAction, so the operation recorded by
                        // change tracking reaches it. The wrapper carries cloudPortingType so that
                        // work started from this action receives the same type.
                        ExecuteAction(tabellaDue, record, new DueKeyWrapper { IntKeys = new int[] { record.idTestata }, CloudPortingType = cloudPortingType });
                    }
                    // The list of change rows is returned to the caller, and an empty list is
                    // returned as it is, not as null.
                    return listModified;
            }
            return null;
        }

        /// <summary>
        /// Sends every linked record first, then the header, then its changed lines, fidelity and
        /// coupon operations, and changed payment schedules. The header must fatturaCloud in the cloud
        /// before its lines and transactions can refer to it. Returns false only when the local
        /// invoice is missing.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            // The header is read once here. Its linked ids decide which related records are sent
            // before the header, and its flags decide which fidelity and coupon blocks run.
            tabTestateFatture fatturaDue = _tabTestateFatturePortingService.GetRecordDue(dueKeyWrapper);

            if (fatturaDue == null)
                return false;

            // A link id of 0 is treated the same as null, meaning no linked record, so nothing is
            // sent for it.
            if (fatturaDue.IdCliente.HasValue && fatturaDue.IdCliente != 0)
            {
                // Each kind of linked record gets its own rest service instance built from the
                // same initialization and options. ExecuteImportEntity receives the linked id as
                // its only key, together with the caller's porting type.
                TabClientiPortingRestService tabClientiPortingRestService = new TabClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                tabClientiPortingRestService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdCliente.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdSala.HasValue && fatturaDue.IdSala != 0)
            {
                PIZTabSalePortingRestService pIZTabSalePortingService = new PIZTabSalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pIZTabSalePortingService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdSala.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdTavolo.HasValue && fatturaDue.IdTavolo != 0)
            {
                PIZTabTavoliPortingRestService pIZTabTavoliPortingService = new PIZTabTavoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                pIZTabTavoliPortingService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdTavolo.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdCassa.HasValue && fatturaDue.IdCassa != 0)
            {
                TabCassePortingRestService portingTabCasseService = new TabCassePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                portingTabCasseService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdCassa.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdUtenteCreazione.HasValue && fatturaDue.IdUtenteCreazione != 0)
            {
                TabUtentiPortingRestService portingTabUtentiService = new TabUtentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                portingTabUtentiService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdUtenteCreazione.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdPony.HasValue && fatturaDue.IdPony != 0)
            {
                PIZTabPonyPortingRestService portingTabPonyService = new PIZTabPonyPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                portingTabPonyService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdPony.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // The loyalty card is sent only when the fidelity engine runs locally. With the online
            // engine the card is handled through the ConfermaTransazione call further down.
            if (fatturaDue.IdTessera.HasValue && fatturaDue.IdTessera != 0 && OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale)
            {
                TabFidelityTesserePortingRestService portingTabFidelityTesserePortingService = new TabFidelityTesserePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                portingTabFidelityTesserePortingService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdTessera.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdDestinazione.HasValue && fatturaDue.IdDestinazione != 0)
            {
                TabDestinazioniPortingRestService portingTabDestinazioniService = new TabDestinazioniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                portingTabDestinazioniService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdDestinazione.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            if (fatturaDue.IdComanda.HasValue && fatturaDue.IdComanda != 0)
            {
                PIZTabMiniComandePortingRestService portingPIZTabMiniComandeService = new PIZTabMiniComandePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                portingPIZTabMiniComandeService.ExecuteImportEntity(new DueKeyWrapper { IntKeys = new int[] { fatturaDue.IdComanda.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // The header is sent after all linked records, so the cloud can resolve their Ids.
            ExecutePut(dueKeyWrapper);

            // Returns the local line ids of this header as integers. A null or empty result skips
            // the line step, and the header has already been sent at that point.
            var tabellaDettaglioFatture = _tabTestateFatturePortingService.GetIdTabDettaglioFattureFromIdTestata(dueKeyWrapper);
            if (tabellaDettaglioFatture != null && tabellaDettaglioFatture.Any())
            {
                var currentIds = string.Join(",", tabellaDettaglioFatture);
                // Only the lines of this invoice are read from change tracking. The ids are joined
                // into a SQL IN list, for example 12,15,18 becomes "IdDettaglio IN (12,15,18)".
                var dettagliModificati = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabDettaglioFattureChangeTracking>("tabDettaglioFatture", $"IdDettaglio IN ({currentIds})");
                if (dettagliModificati != null && dettagliModificati.Any())
                {
                    // One line service instance is reused for all changed lines of the invoice.
                    var tabDettaglioFatturePortingRestService = new TabDettaglioFatturePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    foreach (var dettaglioModificato in dettagliModificati)
                    {
                        // Each changed line goes to ExecuteAction with its own change row and its
                        // IdDettaglio as key, so the operation recorded for that line is what
                        // ExecuteAction receives.
                        tabDettaglioFatturePortingRestService.ExecuteAction("tabDettaglioFatture", dettaglioModificato,
                            new DueKeyWrapper { IntKeys = new[] { dettaglioModificato.IdDettaglio }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                    }
                }
            }

            #region FIDELITY GESTIONE MOTORE ONLINE IN ZEFIRO (con emissione coupon)
            // Both engines online: the fidelity transaction is confirmed and coupons are issued or
            // redeemed in the cloud. The three option blocks below exclude each other, so at most
            // one of them runs for an invoice.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro
                                     && OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro)
            {
                // The flags stored locally make the step resumable. Once fidelity or coupons are
                // marked done they are not sent again when the invoice is ported a second time.
                if (!fatturaDue.Zefiro_IsTransazioneFidelityEseguita || !fatturaDue.Zefiro_IsTransazioneCouponEseguita)
                {
                    // The record is read again so the flags and cloud Ids reflect the state after
                    // ExecutePut.
                    fatturaDue = _tabTestateFatturePortingService.GetRecordDue(dueKeyWrapper);
                    if (string.IsNullOrEmpty(fatturaDue.Valuta))
                    {
                        fatturaDue.Valuta = "€"; // VALORE DI DEFAULT NEL CASO NON VENISSE COPIATO IN ADD DAL NODE 
                    }
                    // If no currency row has this symbol, or its IdCloud is null, the cloud
                    // currency Id 1 is used.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == fatturaDue.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1L;

                    // The confirmation identifies the document by GuidDocumento as a string and
                    // the card by CodiceTessera. The two reward lists and the document lines start
                    // empty and are filled line by line in the loop below.
                    var confermaTransazioneFidelityConFatturaDtoSave = new ConfermaTransazioneFidelityConFatturaDtoSave
                    {
                        GuidDocumento = fatturaDue.GuidDocumento.ToString(),
                        CodiceTesseraFidelity = fatturaDue.CodiceTessera,
                        ArticoliPremioIds = new List<long>(),
                        CouponRegolePremioIds = new List<long>(),
                        FatturaDtoSave = new DocumentoSaldoFidelityDtoSave
                        {
                            ValutaId = valutaId,
                            DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
                        }
                    };

                    // The spend-coupon request uses the IdCloud, IdCloudMagazzino and
                    // IdCloudSoggetto of the header read again after ExecutePut. If the insert has
                    // just assigned a cloud Id, FatturaId carries it.
                    var couponEmettibiliSpesaObject = new CouponEmettibiliSpesaObject
                    {
                        PiattaformaEmissioneCouponType = PiattaformaEmissioneCouponType.PuntoCassa,
                        FatturaId = fatturaDue.IdCloud,
                        MagazzinoId = fatturaDue.IdCloudMagazzino,
                        SoggettoId = fatturaDue.IdCloudSoggetto,
                        Documento = new DocumentoCouponObject
                        {
                            ValutaId = valutaId,
                            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
                        }
                    };

                    // Three queues are filled during the loop: manual coupons for reward rules,
                    // gift-card coupons, and manual coupons sold on lines. They are issued only
                    // after the fidelity confirmation, and only while the header coupon flag is
                    // unset.
                    List<CouponEmettibiliManualeObject> couponEmettibiliManualeRegolaPremioList = new List<CouponEmettibiliManualeObject>();
                    List<CouponEmettibiliGiftCardObject> couponEmettibiliGiftCardObjectList = new List<CouponEmettibiliGiftCardObject>();
                    List<CouponEmettibiliManualeObject> couponEmettibiliManualeObjectList = new List<CouponEmettibiliManualeObject>();
                    // The line ids are read again for this block. Each id serves both as the key
                    // for its DTO and, for coupon returns, as Item1 of the tuple, so the burn flag
                    // can be written on that line afterwards.
                    var dettagliFattura = _tabTestateFatturePortingService.GetIdTabDettaglioFattureFromIdTestata(dueKeyWrapper);
                    List<Tuple<int, CouponRiscossioneObject>> listRiscossioneObjectPerBonificaBruciatura =
                        new List<Tuple<int, CouponRiscossioneObject>>();
                    if (dettagliFattura != null && dettagliFattura.Any())
                    {
                        foreach (var dettaglioFattura in dettagliFattura)
                        {
                            // The line DTO is built from the local row as if for an insert. Only
                            // its reward flag, product, quantity, total, coupon rule, barcode and
                            // coupon-return fields are used here.
                            FatturaDettaglioDtoSave fatturaDettaglio = _tabDettaglioFatturePortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { dettaglioFattura } });

                            // distinguo articoli normali da articoli premio fidelity
                            if (fatturaDettaglio.IsPremioFidelity)
                            {
                                // A reward line with a rule that is null, zero or negative is a
                                // reward article, looked up through its product. A reward line
                                // with a positive rule is a reward coupon.
                                if (!fatturaDettaglio.CouponRegolaId.HasValue || fatturaDettaglio.CouponRegolaId <= 0)
                                {
                                    // recupero articoloId dalla tabella prodotti
                                    RestRequest restRequestProdotto = new RestRequest("/api/Prodotti", Method.GET)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                                    };
                                    // The cloud product is looked up to get its ArticoloId, which
                                    // is what the fidelity confirmation expects for reward
                                    // articles.
                                    restRequestProdotto.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", fatturaDettaglio.ProdottoId.Value), ParameterType.QueryString);
                                    // SendRequestForQueryResult returns a page of items.
                                    // FirstOrDefault gives null when no cloud product has this Id,
                                    // and the check below turns that into an exception.
                                    var queryResultElemento = SendRequestForQueryResult<ProdottoDto>(restRequestProdotto, dueKeyWrapper);
                                    var prodotto = queryResultElemento.Items.FirstOrDefault();
                                    if (prodotto == null)
                                    {
                                        // A reward product missing in the cloud stops the whole
                                        // transaction, so the fidelity confirmation is never sent
                                        // with a reward left out.
                                        throw new FwkException((-999).ToString(), string.Format("Prodotto non trovato in Zefiro. Id: {0}", fatturaDettaglio.ProdottoId.Value));
                                    }
                                    // The cloud ArticoloId of the product, not the ProdottoId, is
                                    // what goes into ArticoliPremioIds.
                                    confermaTransazioneFidelityConFatturaDtoSave.ArticoliPremioIds.Add(prodotto.ArticoloId);
                                }
                                else
                                {
                                    // Each reward coupon line queues one coupon, with
                                    // NumeroCouponDaGenerare 1, for the invoice's IdCloudMagazzino
                                    // and IdCloudSoggetto. Its rule id is also listed in
                                    // CouponRegolePremioIds of the confirmation.
                                    couponEmettibiliManualeRegolaPremioList.Add(new CouponEmettibiliManualeObject()
                                    {
                                        CouponRegolaId = fatturaDettaglio.CouponRegolaId,
                                        MagazzinoId = fatturaDue.IdCloudMagazzino,
                                        SoggettoId = fatturaDue.IdCloudSoggetto,
                                        NumeroCouponDaGenerare = 1
                                    });
                                    confermaTransazioneFidelityConFatturaDtoSave.CouponRegolePremioIds.Add(fatturaDettaglio.CouponRegolaId.Value);
                                }
                            }
                            else
                            {
                                // A line that sells a coupon (it has a rule) counts toward the
                                // fidelity spend but not toward spend-based coupons. Only GiftCard
                                // and Manuale rule types are queued for issue, and other types
                                // only add to the spend.
                                if (fatturaDettaglio != null && fatturaDettaglio.CouponRegolaId.HasValue && fatturaDettaglio.CouponRegolaId > 0)
                                {
                                    // RecuperaCouponRegola supplies the rule so its TipoCouponType
                                    // can choose the queue. When the result is null, nothing is
                                    // queued, but the line still counts toward the fidelity spend
                                    // below.
                                    var couponRegola = RecuperaCouponRegola(fatturaDettaglio.CouponRegolaId.Value);
                                    if (couponRegola != null)
                                    {
                                        if (couponRegola.TipoCouponType == TipoCouponType.CouponGiftCard)
                                        {
                                            // The gift card is requested with the line's
                                            // CodiceBarcodeBuono as its manual code, one coupon
                                            // per line.
                                            couponEmettibiliGiftCardObjectList.Add(new CouponEmettibiliGiftCardObject()
                                            {
                                                CouponRegolaId = fatturaDettaglio.CouponRegolaId,
                                                MagazzinoId = fatturaDue.IdCloudMagazzino,
                                                SoggettoId = fatturaDue.IdCloudSoggetto,
                                                CodiceCouponManuale = fatturaDettaglio.CodiceBarcodeBuono,
                                                NumeroCouponDaGenerare = 1
                                            });
                                        }
                                        else if (couponRegola.TipoCouponType == TipoCouponType.CouponManuale)
                                        {
                                            couponEmettibiliManualeObjectList.Add(new CouponEmettibiliManualeObject()
                                            {
                                                CouponRegolaId = fatturaDettaglio.CouponRegolaId,
                                                MagazzinoId = fatturaDue.IdCloudMagazzino,
                                                SoggettoId = fatturaDue.IdCloudSoggetto,
                                                CodiceCouponManuale = fatturaDettaglio.CodiceBarcodeBuono,
                                                NumeroCouponDaGenerare = 1
                                            });
                                        }
                                    }

                                    // The coupon-selling line is added to the fidelity document
                                    // for every rule type, including when the rule could not be
                                    // read. It is never added to the spend-coupon document.
                                    confermaTransazioneFidelityConFatturaDtoSave.FatturaDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                    {
                                        ProdottoId = fatturaDettaglio.ProdottoId,
                                        Quantita = fatturaDettaglio.Quantita,
                                        TotalePrezzoRigaConScontoConImposta = fatturaDettaglio.TotalePrezzoRigaConScontoConImposta
                                    });
                                }
                                else if (fatturaDettaglio.Zefiro_IsRientroCoupon && !fatturaDettaglio.Zefiro_IsBruciaturaCouponEseguita && !string.IsNullOrEmpty(fatturaDettaglio.CodiceBarcodeBuono))
                                {
                                    // A coupon return is queued only if its line is not yet marked
                                    // burned and has a barcode. The amount to use is
                                    // Zefiro_ImportoCouponDaBruciare, and the line goes into
                                    // neither spend document.
                                    listRiscossioneObjectPerBonificaBruciatura.Add(new Tuple<int, CouponRiscossioneObject>
                                        (dettaglioFattura,
                                            new CouponRiscossioneObject
                                            {
                                                CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>()
                                                {
                                                    new CodiceCouponImportoDaUtilizzareObject
                                                    {
                                                        CodiceCoupon = fatturaDettaglio.CodiceBarcodeBuono,
                                                        ImportoDaUtilizzare = fatturaDettaglio.Zefiro_ImportoCouponDaBruciare
                                                    }
                                                },
                                                SoggettoId = fatturaDue.IdCloudSoggetto,
                                                IsBruciaCoupon = true,
                                                MagazzinoId = fatturaDue.IdCloudMagazzino
                                            }));
                                }
                                else
                                {
                                    // An ordinary line counts toward both the fidelity spend and
                                    // the spend-based coupon document.
                                    confermaTransazioneFidelityConFatturaDtoSave.FatturaDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                    {
                                        ProdottoId = fatturaDettaglio.ProdottoId,
                                        Quantita = fatturaDettaglio.Quantita,
                                        TotalePrezzoRigaConScontoConImposta = fatturaDettaglio.TotalePrezzoRigaConScontoConImposta
                                    });
                                    // Example: an ordinary line of 2 units with a discounted total
                                    // of 10.00 including tax appears with the same ProdottoId, 2
                                    // and 10.00 in both the fidelity document and the spend-coupon
                                    // document.
                                    couponEmettibiliSpesaObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject
                                    {
                                        ProdottoId = fatturaDettaglio.ProdottoId,
                                        Quantita = fatturaDettaglio.Quantita,
                                        TotalePrezzoRigaConScontoConImposta = fatturaDettaglio.TotalePrezzoRigaConScontoConImposta
                                    });
                                }
                            }
                        }
                    }

                    // Without a card code no fidelity confirmation is sent, even though the
                    // document has been built.
                    if (!string.IsNullOrEmpty(fatturaDue.CodiceTessera) && !fatturaDue.Zefiro_IsTransazioneFidelityEseguita)
                    {
                        // The flag is checked here against the header read again above. A
                        // confirmation completed since the first read is therefore not sent a
                        // second time.
                        RestRequest restRequestConfermaTransazioneFidelity = new RestRequest("/api/Fidelities/ConfermaTransazione/Fattura", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                        };
                        restRequestConfermaTransazioneFidelity.AddJsonBody(confermaTransazioneFidelityConFatturaDtoSave);

                        // This SendRequest overload is called without dueKeyWrapper. Its envelope
                        // is examined for result_code before anything is marked done.
                        var risposta = SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(restRequestConfermaTransazioneFidelity);
                        // A non-empty result code is a failure. The exception stops the run before
                        // the flag is set, so the confirmation is tried again on the next pass.
                        if (!string.IsNullOrEmpty(risposta.result_code))
                        {
                            throw new FwkException((-999).ToString(), risposta.error_message);
                        }
                        else
                        {
                            // The returned data is logged as JSON before the fidelity flag is
                            // written for the header's IdTestata.
                            WriteDoubleLogInfo(JsonConvert.SerializeObject(risposta.data));
                            _tabTestateFatturePortingService.AggiornaIsTransazioneFidelityEseguitaDue(fatturaDue.IdTestata);
                        }
                    }

                    // All issues happen before the flag is written. If one of them fails, the
                    // whole set is issued again on a retry, including the ones that already
                    // succeeded.
                    if (!fatturaDue.Zefiro_IsTransazioneCouponEseguita)
                    {
                        // The spend coupons are requested first, even when the spend document has
                        // no lines. The reward-rule coupons, the manual coupons and the gift cards
                        // follow, in that order.
                        EmettiCouponSpesa(couponEmettibiliSpesaObject);

                        if (couponEmettibiliManualeRegolaPremioList.Any())
                        {
                            foreach (var couponEmettibiliRegolaPremioManuale in couponEmettibiliManualeRegolaPremioList)
                            {
                                EmettiCouponFidelity(couponEmettibiliRegolaPremioManuale);
                            }
                        }

                        if (couponEmettibiliManualeObjectList.Any())
                        {
                            foreach (var couponEmettibiliManuale in couponEmettibiliManualeObjectList)
                            {
                                EmettiCouponManualeFidelity(couponEmettibiliManuale);
                            }
                        }

                        if (couponEmettibiliGiftCardObjectList.Any())
                        {
                            foreach (var couponEmettibiliGiftCard in couponEmettibiliGiftCardObjectList)
                            {
                                EmettiCouponGiftCardFidelity(couponEmettibiliGiftCard);
                            }
                        }

                        _tabTestateFatturePortingService.AggiornaIsTransazioneCouponEseguitaDue(fatturaDue.IdTestata);
                    }
                    // Redemptions are controlled by a flag for each line, not the header flag, so
                    // they still run after coupons have been issued. Each one gets the spend
                    // document built above.
                    foreach (var riscossioneObject in listRiscossioneObjectPerBonificaBruciatura)
                    {
                        riscossioneObject.Item2.Documento = couponEmettibiliSpesaObject.Documento;
                        // Each request carries IsBruciaCoupon true, the coupon code and the amount
                        // taken from its line, for the invoice's IdCloudMagazzino and
                        // IdCloudSoggetto.
                        RiscossioneCoupon(riscossioneObject.Item2);
                        // The line is marked burned only after RiscossioneCoupon returns, so a
                        // failed redemption is retried next time.
                        _tabTestateFatturePortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(riscossioneObject.Item1);
                    }
                }
            }
            #endregion

            #region FIDELITY GESTIONE MOTORE ONLINE IN ZEFIRO (SENZA emissione coupon)
            // Online fidelity with local coupons: only the fidelity transaction is confirmed in
            // the cloud. Rewards that carry a coupon rule are left out here.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro
                                     && OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale)
            {
                // This flag check uses the header read at the start of the method. The record is
                // read again below to build the request from its current values.
                if (!fatturaDue.Zefiro_IsTransazioneFidelityEseguita)
                {
                    fatturaDue = _tabTestateFatturePortingService.GetRecordDue(dueKeyWrapper);
                    if (string.IsNullOrEmpty(fatturaDue.Valuta))
                    {
                        fatturaDue.Valuta = "€"; // VALORE DI DEFAULT NEL CASO NON VENISSE COPIATO IN ADD DAL NODE 
                    }
                    // Example: if the currency row for the header's Valuta has IdCloud 3, ValutaId
                    // is 3. If no row matches, or the row's IdCloud is null, ValutaId is 1.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == fatturaDue.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1L;

                    // The confirmation has the same shape as in the combined block. Here
                    // CouponRegolePremioIds is never filled, and no coupon objects are built.
                    var confermaTransazioneFidelityConFatturaDtoSave = new ConfermaTransazioneFidelityConFatturaDtoSave
                    {
                        GuidDocumento = fatturaDue.GuidDocumento.ToString(),
                        CodiceTesseraFidelity = fatturaDue.CodiceTessera,
                        ArticoliPremioIds = new List<long>(),
                        CouponRegolePremioIds = new List<long>(),
                        FatturaDtoSave = new DocumentoSaldoFidelityDtoSave
                        {
                            ValutaId = valutaId,
                            DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
                        }
                    };

                    var dettagliFattura = _tabTestateFatturePortingService.GetIdTabDettaglioFattureFromIdTestata(dueKeyWrapper);
                    if (dettagliFattura != null && dettagliFattura.Any())
                    {
                        foreach (var dettaglioFattura in dettagliFattura)
                        {
                            FatturaDettaglioDtoSave fatturaDettaglio = _tabDettaglioFatturePortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { dettaglioFattura } });

                            // distinguo articoli normali da articoli premio fidelity
                            if (fatturaDettaglio.IsPremioFidelity)
                            {
                                // A reward article is resolved through the cloud product exactly
                                // as in the combined block. A missing product throws and stops the
                                // confirmation.
                                if (!fatturaDettaglio.CouponRegolaId.HasValue || fatturaDettaglio.CouponRegolaId <= 0)
                                {
                                    // recupero articoloId dalla tabella prodotti
                                    RestRequest restRequestProdotto = new RestRequest("/api/Prodotti", Method.GET)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                                    };
                                    restRequestProdotto.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", fatturaDettaglio.ProdottoId.Value), ParameterType.QueryString);
                                    var queryResultElemento = SendRequestForQueryResult<ProdottoDto>(restRequestProdotto, dueKeyWrapper);
                                    var prodotto = queryResultElemento.Items.FirstOrDefault();
                                    if (prodotto == null)
                                    {
                                        throw new FwkException((-999).ToString(), string.Format("Prodotto non trovato in Zefiro. Id: {0}", fatturaDettaglio.ProdottoId.Value));
                                    }
                                    confermaTransazioneFidelityConFatturaDtoSave.ArticoliPremioIds.Add(prodotto.ArticoloId);
                                }
                            }
                            else if (!fatturaDettaglio.Zefiro_IsRientroCoupon && string.IsNullOrEmpty(fatturaDettaglio.CodiceBarcodeBuono))
                            {
                                // An ordinary line counts toward the fidelity spend only if it is
                                // not a coupon return and has no barcode. A line that sells a
                                // coupon with a barcode is therefore left out of the spend.
                                confermaTransazioneFidelityConFatturaDtoSave.FatturaDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave
                                {
                                    ProdottoId = fatturaDettaglio.ProdottoId,
                                    Quantita = fatturaDettaglio.Quantita,
                                    TotalePrezzoRigaConScontoConImposta = fatturaDettaglio.TotalePrezzoRigaConScontoConImposta
                                });
                            }
                        }
                    }

                    // The flag is checked a second time, against the header just read again,
                    // before the confirmation is sent.
                    if (!string.IsNullOrEmpty(fatturaDue.CodiceTessera) && !fatturaDue.Zefiro_IsTransazioneFidelityEseguita)
                    {
                        RestRequest restRequestConfermaTransazioneFidelity = new RestRequest("/api/Fidelities/ConfermaTransazione/Fattura", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                        };
                        restRequestConfermaTransazioneFidelity.AddJsonBody(confermaTransazioneFidelityConFatturaDtoSave);

                        var risposta = SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(restRequestConfermaTransazioneFidelity);
                        // A non-empty result code throws before the flag is written, so the
                        // confirmation is attempted again the next time this invoice is ported.
                        if (!string.IsNullOrEmpty(risposta.result_code))
                        {
                            throw new FwkException((-999).ToString(), risposta.error_message);
                        }
                        else
                        {
                            WriteDoubleLogInfo(JsonConvert.SerializeObject(risposta.data));
                            _tabTestateFatturePortingService.AggiornaIsTransazioneFidelityEseguitaDue(fatturaDue.IdTestata);
                        }
                    }
                }
            }
            #endregion

            #region FIDELITY GESTIONE MOTORE ONLINE IN ZEFIRO (solo emissione coupon)
            // Local fidelity with online coupons: only coupon issue and redemption happen in the
            // cloud. Reward lines are skipped completely.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreInLocale
                                     && OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == (int)FidelityMotoreCalcoloOnlineOptionType.MotoreOnlineInZefiro)
            {
                // The whole block runs only when the coupon flag was unset on the header read at
                // the start of the method.
                if (!fatturaDue.Zefiro_IsTransazioneCouponEseguita)
                {
                    fatturaDue = _tabTestateFatturePortingService.GetRecordDue(dueKeyWrapper);
                    if (string.IsNullOrEmpty(fatturaDue.Valuta))
                    {
                        fatturaDue.Valuta = "€"; // VALORE DI DEFAULT NEL CASO NON VENISSE COPIATO IN ADD DAL NODE 
                    }
                    // The same currency lookup as above: the IdCloud of the first currency row
                    // whose Valuta matches, or 1 when there is none.
                    long valutaId = _optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == fatturaDue.Valuta).Select(x => x.IdCloud).FirstOrDefault() ?? 1L;

                    // The spend-coupon request takes its cloud Ids from the header read again
                    // after ExecutePut, so FatturaId refers to the invoice already sent.
                    var couponEmettibiliSpesaObject = new CouponEmettibiliSpesaObject
                    {
                        PiattaformaEmissioneCouponType = PiattaformaEmissioneCouponType.PuntoCassa,
                        FatturaId = fatturaDue.IdCloud,
                        MagazzinoId = fatturaDue.IdCloudMagazzino,
                        SoggettoId = fatturaDue.IdCloudSoggetto,
                        Documento = new DocumentoCouponObject
                        {
                            ValutaId = valutaId,
                            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
                        }
                    };
                    List<CouponEmettibiliManualeObject> couponEmettibiliManualeRegolaPremioList = new List<CouponEmettibiliManualeObject>();
                    List<CouponEmettibiliGiftCardObject> couponEmettibiliGiftCardObjectList = new List<CouponEmettibiliGiftCardObject>();
                    List<CouponEmettibiliManualeObject> couponEmettibiliManualeObjectList = new List<CouponEmettibiliManualeObject>();
                    var dettagliFattura = _tabTestateFatturePortingService.GetIdTabDettaglioFattureFromIdTestata(dueKeyWrapper);
                    List<Tuple<int, CouponRiscossioneObject>> listRiscossioneObjectPerBonificaBruciatura =
                        new List<Tuple<int, CouponRiscossioneObject>>();

                    if (dettagliFattura != null && dettagliFattura.Any())
                    {
                        foreach (var dettaglioFattura in dettagliFattura)
                        {
                            // Each line DTO is built as for an insert. Reward lines are skipped by
                            // the check below, so they never affect coupons in this mode.
                            FatturaDettaglioDtoSave fatturaDettaglio = _tabDettaglioFatturePortingService.FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { dettaglioFattura } });

                            // distinguo articoli normali da articoli coupon
                            if (!fatturaDettaglio.IsPremioFidelity)
                            {
                                // A line with a positive coupon rule queues a gift-card or manual
                                // coupon according to the rule type. It is never added to the
                                // spend document.
                                if (fatturaDettaglio != null && fatturaDettaglio.CouponRegolaId.HasValue && fatturaDettaglio.CouponRegolaId > 0)
                                {
                                    var couponRegola = RecuperaCouponRegola(fatturaDettaglio.CouponRegolaId.Value);
                                    if (couponRegola != null)
                                    {
                                        if (couponRegola.TipoCouponType == TipoCouponType.CouponGiftCard)
                                        {
                                            couponEmettibiliGiftCardObjectList.Add(new CouponEmettibiliGiftCardObject()
                                            {
                                                CouponRegolaId = fatturaDettaglio.CouponRegolaId,
                                                MagazzinoId = fatturaDue.IdCloudMagazzino,
                                                SoggettoId = fatturaDue.IdCloudSoggetto,
                                                CodiceCouponManuale = fatturaDettaglio.CodiceBarcodeBuono,
                                                NumeroCouponDaGenerare = 1
                                            });
                                        }
                                        else if (couponRegola.TipoCouponType == TipoCouponType.CouponManuale)
                                        {
                                            couponEmettibiliManualeObjectList.Add(new CouponEmettibiliManualeObject()
                                            {
                                                CouponRegolaId = fatturaDettaglio.CouponRegolaId,
                                                MagazzinoId = fatturaDue.IdCloudMagazzino,
                                                SoggettoId = fatturaDue.IdCloudSoggetto,
                                                CodiceCouponManuale = fatturaDettaglio.CodiceBarcodeBuono,
                                                NumeroCouponDaGenerare = 1
                                            });
                                        }
                                    }
                                }
                                else if (fatturaDettaglio.Zefiro_IsRientroCoupon && !fatturaDettaglio.Zefiro_IsBruciaturaCouponEseguita && !string.IsNullOrEmpty(fatturaDettaglio.CodiceBarcodeBuono))
                                {
                                    // A coupon return not yet burned and with a barcode is queued
                                    // with its line id. Its amount comes from
                                    // Zefiro_ImportoCouponDaBruciare.
                                    listRiscossioneObjectPerBonificaBruciatura.Add(new Tuple<int, CouponRiscossioneObject>
                                        (dettaglioFattura,
                                            new CouponRiscossioneObject
                                            {
                                                CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>()
                                                {
                                                    new CodiceCouponImportoDaUtilizzareObject
                                                    {
                                                        CodiceCoupon = fatturaDettaglio.CodiceBarcodeBuono,
                                                        ImportoDaUtilizzare = fatturaDettaglio.Zefiro_ImportoCouponDaBruciare
                                                    }
                                                },
                                                SoggettoId = fatturaDue.IdCloudSoggetto,
                                                IsBruciaCoupon = true,
                                                MagazzinoId = fatturaDue.IdCloudMagazzino
                                            }));
                                }
                                else
                                {
                                    // An ordinary line goes only to the spend-coupon document,
                                    // because no fidelity confirmation is built in this mode.
                                    couponEmettibiliSpesaObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject
                                    {
                                        ProdottoId = fatturaDettaglio.ProdottoId,
                                        Quantita = fatturaDettaglio.Quantita,
                                        TotalePrezzoRigaConScontoConImposta = fatturaDettaglio.TotalePrezzoRigaConScontoConImposta
                                    });
                                }
                            }
                        }
                    }

                    // This repeats the check made on entry, but against the freshly read record,
                    // so a flag set since then stops a second issue.
                    if (!fatturaDue.Zefiro_IsTransazioneCouponEseguita)
                    {
                        // The coupons are issued in the same order as in the combined block: spend
                        // first, then manual coupons and gift cards. The coupon flag is written
                        // only after all of them return.
                        EmettiCouponSpesa(couponEmettibiliSpesaObject);

                        if (couponEmettibiliManualeRegolaPremioList.Any())
                        {
                            foreach (var couponEmettibiliRegolaPremioManuale in couponEmettibiliManualeRegolaPremioList)
                            {
                                EmettiCouponFidelity(couponEmettibiliRegolaPremioManuale);
                            }
                        }

                        if (couponEmettibiliManualeObjectList.Any())
                        {
                            foreach (var couponEmettibiliManuale in couponEmettibiliManualeObjectList)
                            {
                                EmettiCouponManualeFidelity(couponEmettibiliManuale);
                            }
                        }

                        if (couponEmettibiliGiftCardObjectList.Any())
                        {
                            foreach (var couponEmettibiliGiftCard in couponEmettibiliGiftCardObjectList)
                            {
                                EmettiCouponGiftCardFidelity(couponEmettibiliGiftCard);
                            }
                        }
                        _tabTestateFatturePortingService.AggiornaIsTransazioneCouponEseguitaDue(fatturaDue.IdTestata);
                    }

                    // Unlike the combined block, this loop is reached only when the coupon flag
                    // was unset on the header read at the start. Each redemption gets the spend
                    // document, and then its own line is marked burned.
                    foreach (var riscossioneObject in listRiscossioneObjectPerBonificaBruciatura)
                    {
                        riscossioneObject.Item2.Documento = couponEmettibiliSpesaObject.Documento;
                        RiscossioneCoupon(riscossioneObject.Item2);
                        _tabTestateFatturePortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(riscossioneObject.Item1);
                    }
                }
            }
            #endregion

            #region CHANGE TRACKING TABELLE COLLEGATE
            // Only the payment schedules of this invoice are sent, and only those with pending
            // changes, after the header so that they can refer to it.
            var idCashFlow = _tabTestateFatturePortingService.GetIdTabScadenzePagamentiFromIdTestata(dueKeyWrapper);
            // A null or empty list of schedule ids skips this step.
            if (idCashFlow != null && idCashFlow.Any())
            {
                var currentIds = string.Join(",", idCashFlow);
                // The ids form a SQL IN list. For example, ids 3 and 7 give "ID IN (3,7)", so
                // change tracking returns only the schedules of this invoice.
                var cashFlowModificati = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabScadenzePagamentiChangeTracking>("tabScadenzePagamenti", $"ID IN ({currentIds})");
                if (cashFlowModificati != null && cashFlowModificati.Any())
                {
                    // One schedule service instance is reused for all changed schedules of the
                    // invoice.
                    var tabScadenzePagamentiPortingService = new TabScadenzePagamentiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    foreach (var cashFlowModificato in cashFlowModificati)
                    {
                        // Each changed schedule goes to ExecuteAction with its change row and its
                        // own ID as key, carrying the caller's porting type.
                        tabScadenzePagamentiPortingService.ExecuteAction("tabScadenzePagamenti", cashFlowModificato,
                            new DueKeyWrapper { IntKeys = new[] { cashFlowModificato.ID }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                    }
                }
            }
            #endregion
            // The results of ExecutePut and of the line and schedule actions are not checked, so
            // reaching this point always returns true.
            return true;
        }
        #endregion
        #endregion
    }
}
