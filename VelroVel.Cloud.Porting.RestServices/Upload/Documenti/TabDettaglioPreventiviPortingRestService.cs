/*
 * Uploads quote detail rows from the local DUE table to the cloud REST endpoint
 * /api/PreventiviDettagli. ExecutePorting picks the rows, either every id from the configured
 * query or the change-tracking entries, and hands each one to ExecuteAction. Post, put and delete
 * turn each row into a DTO through TabDettaglioPreventiviPortingService and store the returned
 * cloud id back on the row. When the server reports a missing unit-of-measure conversion or a
 * missing quote header, ManageErrors repairs it through the article or header services, raises the
 * wrapper's Livello and lets the caller retry. A row that cannot be placed gets IdCloud -1.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static VelroVel.Cloud.Core.FwkUserMessage;
using static VelroVel.Cloud.Porting.Services.Config.TableConfig.TableConfig;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Upload service for quote details that pairs each DUE row with its cloud record through the
    /// id stored by AggiornaIdCloudDue.
    /// </summary>
    public class TabDettaglioPreventiviPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the DTOs, reads the DUE row data and writes the cloud id back onto DUE rows.
        /// </summary>
        private readonly TabDettaglioPreventiviPortingService _tabDettaglioPreventiviPortingService;
        /// <summary>
        /// Used by ManageErrors to re-upload an article or to push unit-of-measure conversions for
        /// it.
        /// </summary>
        private readonly Anagrafiche.TabArticoliPortingRestService _tabArticoliPortingRestService;
        /// <summary>
        /// Used by ManageErrors to re-upload the quote header when the cloud rejects a detail for
        /// its missing header.
        /// </summary>
        private readonly TabTestatePreventiviPortingRestService _tabTestatePreventiviPortingRestService;

        /// <summary>
        /// Builds the helper services with the same initialization and option identifier, so
        /// repairs run against the same configuration and endpoint.
        /// </summary>
        public TabDettaglioPreventiviPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _tabDettaglioPreventiviPortingService = new TabDettaglioPreventiviPortingService(optionManagerIdentifier);
            _tabArticoliPortingRestService =
                new Anagrafiche.TabArticoliPortingRestService(inizializzazioneServiceInstance,
                    optionManagerIdentifier);
            _tabTestatePreventiviPortingRestService =
                new TabTestatePreventiviPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
        }


        /// <summary>
        /// Inserts the row and returns true when it was stored or already existed; the result of
        /// any retry comes from ManageErrors and recursion.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The null-conditional call leaves requestInput null if the service is missing, and
            // the pattern check below then fails.
            var requestInput = _tabDettaglioPreventiviPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            //Manage "-1" PreventivoId
            if (requestInput is { PreventivoId: -1 })
            {
                // A header id of -1 means the header row was itself discarded, so the detail
                // cannot be linked and is discarded too.
                WriteDoubleLogInfo(
                    $"{PortingModificaScartata} {string.Format("Record testata a -1.")}");
                // Only the keys are copied into the new wrapper, so the caller's wrapper keeps its
                // own IdCloud.
                _tabDettaglioPreventiviPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1
                });
                return false;
            }

            // The timeout is in milliseconds: 120000 is two minutes.
            var restRequest =
                new RestRequest("/api/PreventiviDettagli", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
            restRequest.AddJsonBody(requestInput);

            // A non-empty result_code in the response means the server reported an error; an empty
            // one means success.
            var responseModel = SendRequestForApiResponse<PreventivoDettaglioDto>(restRequest, dueKeyWrapper);
            if (!string.IsNullOrEmpty(responseModel?.result_code))
            {
                // IndexUnique means the record already exists on the cloud, and the response data
                // carries the existing record's id.
                if (responseModel.result_code == "IndexUnique")
                {
                    if (responseModel?.data?.Id == null)
                        throw new FwkException(nameof(IdRecordDuplicatoNonPresente), IdRecordDuplicatoNonPresente);

                    dueKeyWrapper.IdCloud = responseModel?.data?.Id ?? 0;
                    _tabDettaglioPreventiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                    // The existing cloud record is updated with the current values instead of
                    // being inserted again; the PUT result does not change the returned true.
                    ExecutePut(dueKeyWrapper);
                    return true;
                }

                // Retries the post only when ManageErrors repaired the cause; each repair raises
                // Livello, and past 20 ManageErrors gives the row up.
                return ManageErrors(responseModel, dueKeyWrapper) && ExecutePost(dueKeyWrapper);
            }

            // A success without a returned id leaves the stored cloud id as it was, and the method
            // still returns true.
            if (responseModel?.data?.Id != null)
            {
                dueKeyWrapper.IdCloud = responseModel?.data?.Id ?? 0;
                _tabDettaglioPreventiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }


        /// <summary>
        /// Updates the cloud record in three calls: read the id from DUE, GET the current DTO, then
        /// PUT it back with the DB values applied.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            //1. Cerco id cloudDue per dueKeyWrapper
            var idCloud = _tabDettaglioPreventiviPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // When the row has no cloud id stored yet, the update becomes an insert.
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            //2. Get dto da cloud custom
            var restRequest =
                new RestRequest($"/api/PreventiviDettagli/{idCloud}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

            // The fetched DTO is the base for FromDbToDtoUpdate, so fields that the DB mapping
            // does not set keep their cloud values.
            var dto = SendRequest<PreventivoDettaglioDto>(restRequest, dueKeyWrapper);
            
            //3. Aggiorno valori del dto  
            var requestInput = _tabDettaglioPreventiviPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dto);

            //4. Update Rest method
            restRequest =
                new RestRequest("/api/PreventiviDettagli", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
            // The record id goes in the query string, and the body carries the DTO serialized as
            // JSON because RequestFormat is Json.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddBody(requestInput);

            var responseModel = SendRequestForApiResponse<PreventivoDettaglioDto>(restRequest, dueKeyWrapper);
            // Returns true on success; otherwise it retries the PUT only after ManageErrors
            // reports a repair, with Livello bounding the recursion.
            return string.IsNullOrEmpty(responseModel?.result_code) ||
                   ManageErrors(responseModel, dueKeyWrapper) && ExecutePut(dueKeyWrapper);
        }


        /// <summary>
        /// Deletes by a chiaveRaccordo key built from the service's ChiaveRaccordo and the row's
        /// first integer key, not by cloud id.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The row is identified by its first integer key.
            var idUnitaMisura = dueKeyWrapper.IntKeys[0];

            var restRequest =
                new RestRequest("/api/PreventiviDettagli", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };
            // The interpolation yields the ChiaveRaccordo text, which string.Format then uses as
            // the format string with the key as argument {0}.
            restRequest.AddParameter("chiaveRaccordo",
                string.Format($"{_tabDettaglioPreventiviPortingService.ChiaveRaccordo}", idUnitaMisura),
                ParameterType.QueryString);
            // The response is not inspected, so a failed delete is not reported to the caller.
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Tries to repair the cause of a failed upload and returns true only when the caller
        /// should retry; each repair path raises Livello before returning.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<PreventivoDettaglioDto> response,
            DueKeyWrapper dueKeyWrapper)
        {
            // Past 20 attempts the row is discarded, as in the other detail services, so the
            // retries through ExecutePost and ExecutePut end.
            if (dueKeyWrapper.Livello > 20)
            {
                // Logs the result code, the wrapper and the server message so the discarded row
                // can be traced.
                WriteDoubleLogInfo($"{PortingModificaScartata} {response.result_code} {dueKeyWrapper}: {response.error_message}");
                return false;
            }

            //2.1 Se restituisce un errore perchè non è presente la Unità di misura del dettaglio preventivo 
            // -> Oltre il livello 1 crea le conversioni tra le due unità di misura con coefficiente 1, altrimenti aggiorna l'articolo
            // Successivamente reingegna il dettaglio preventivo
            if (response.result_code == "NotFoundUnitaMisuraConversione")
            {
                //Recupera id articolo dal dettaglio preventivoDue
                var idArticolo = _tabDettaglioPreventiviPortingService.GetIdArticoloFromChiaveTabellaDue(dueKeyWrapper);
                // Without the DUE article id the article cannot be re-uploaded or given
                // conversions, so the row is given up.
                if (idArticolo == null)
                {
                    WriteDoubleLogInfo(
                        $"{PortingModificaScartata} L'IdArticolo della tabella DUE [tabDettaglioPreventivo] è null.");
                    return false;
                }

                //Recupera id statement multipli coinvolti nell'errore: Un error_message si presenta in questo modo:
                // The INSERT statement conflicted with the FOREIGN KEY constraint
                //"FK_UnitaMisuraConversione_UnitaMisura_UnitaMisuraDaId".
                //table "dbo.UnitaMisura", column 'Id'.
                //The statement has been terminated.
                //[1][252][74243]

                if (dueKeyWrapper.Livello > 1)
                {
                    // The lazy pattern matches each bracketed group in turn, and the brackets are
                    // then stripped. For "…[1][252][74243]" this yields "1", "252", "74243", so
                    // the parent unit is 1, the child unit is 252 and the cloud article is 74243.
                    var arrayOfIds = Regex.Matches(response.error_message, @"\[(.*?)\]")
                        .Cast<Match>().Select(match => match?.ToString().Replace("[", "").Replace("]", ""))
                        .ToArray();

                    // The match array is indexed from 0, so a message yielding fewer than three
                    // bracketed groups makes this throw IndexOutOfRangeException and
                    // Convert.ToInt64 throws on non-numeric content.
                    var idUnitaMisuraCartonePadre = Convert.ToInt64(arrayOfIds[0]);
                    var idUnitaMisuraCartoneFiglio = Convert.ToInt64(arrayOfIds[1]);
                    var idArticoloCloud = Convert.ToInt64(arrayOfIds[2]);

                    // Two conversions with coefficient 1, one in each direction, so either unit
                    // converts to the other unchanged; with the example above these are 1→252 and
                    // 252→1 for article 74243.
                    var conversioni = new List<UnitaMisuraConversioneDtoSave>
                    {
                        new()
                        {
                            CoefficienteMoltiplicativo = 1,
                            UnitaMisuraDaId = idUnitaMisuraCartonePadre,
                            UnitaMisuraAId = idUnitaMisuraCartoneFiglio,
                            ArticoloId = idArticoloCloud
                        },
                        new()
                        {
                            CoefficienteMoltiplicativo = 1,
                            UnitaMisuraDaId = idUnitaMisuraCartoneFiglio,
                            UnitaMisuraAId = idUnitaMisuraCartonePadre,
                            ArticoloId = idArticoloCloud
                        },
                    };
                    // Livello is raised before the repair, so the next failure on this row goes
                    // further up the escalation or is discarded past 20.
                    dueKeyWrapper.Livello++;
                    // Returns true without checking the conversion upload, so the caller retries
                    // regardless of its outcome.
                    _tabArticoliPortingRestService.PortingUnitaMisuraConversione(new DueKeyWrapper
                    {
                        IntKeys = new[] { idArticolo.Value },
                        IdCloud = idArticoloCloud
                    }, conversioni);
                    return true;
                }

                // On the first failure (Livello 1 or lower), the article is uploaded again first,
                // and conversions are created only if the error comes back.
                dueKeyWrapper.Livello++;
                // The retry happens only if the article update succeeded.
                return _tabArticoliPortingRestService.ExecutePut(new DueKeyWrapper
                {
                    IntKeys = new[] { idArticolo.Value }
                });
            }

            // A foreign-key conflict naming dbo.Preventivo means the quote header is not on the
            // cloud yet.
            if (response.result_code == "StatementConflicted" &&
                response.error_message.Contains("\"dbo.Preventivo\""))
            {
                // Looks up the DUE header that the detail row belongs to.
                var idTestataPreventivo = _tabDettaglioPreventiviPortingService.GetIdTestataPreventivo(dueKeyWrapper);

            //Manage "IdTestataPreventivo" NOT FOUND
                if (!idTestataPreventivo.HasValue)
                {
                    WriteDoubleLogInfo(
                        $"{PortingModificaScartata} {string.Format(NotFoundTestataDue, TabPorting.TabTestatePreventivi, TabPorting.TabDettaglioPreventivi, dueKeyWrapper.IntKeys[0])}");
                    // Marks the row with IdCloud -1 when no header is found.
                    _tabDettaglioPreventiviPortingService?.AggiornaIdCloudDue(new DueKeyWrapper
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1
                    });
                    return false;
                }

                dueKeyWrapper.Livello++;
                // The detail is retried only if the header upload succeeds.
                return _tabTestatePreventiviPortingRestService.ExecutePut(new DueKeyWrapper
                {
                    IntKeys = new[] { idTestataPreventivo.Value }
                });
            }

            // Any other result code cannot be repaired here, so the row is left as failed.
            return false;
        }

        /// <summary>
        /// Returns the list of change-tracking entries it processed, or null for AllTables and for
        /// any other porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                {
                    var preventiviPortingService =
                        new TabDettaglioPreventiviPortingService(_optionManagerIdentifier);
                    // The id query comes from the AllTables configuration entry whose TabellaDUE
                    // matches the table name; without one, query is null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    var idsDue = preventiviPortingService.GetAllId(query);

                    foreach (var id in idsDue)
                    {
                        // Every id is handled as an update ("U"), which through ExecutePut becomes
                        // an insert for rows that have no cloud id yet.
                        ExecuteAction(tabellaDue,
                            new BaseChangeTracking
                                { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
                }
                default:
                {
                    // Only the two change-tracking types are handled here; any other type falls
                    // through to return null.
                    if (cloudPortingType != CloudPortingType.ChangeTrackingDocumenti &&
                        cloudPortingType != CloudPortingType.ChangeTracking)
                        break;
                    var changeTrackings =
                        ChangeTrackingPortingService
                            .GetChangededTable<TabDettaglioPreventiviChangeTracking>(
                                tabellaDue, cloudPortingType);
                    // The total is stored before processing, presumably for progress reporting
                    // elsewhere in the base class.
                    ChangeTrackingTotaleModificheEntita = changeTrackings.Count;
                    foreach (var chg in changeTrackings)
                    {
                        // The row is keyed by IdDettaglio, and the porting type is carried along
                        // so the later steps can see it.
                        ExecuteAction(tabellaDue, chg,
                            new DueKeyWrapper
                            {
                                IntKeys = new[] { chg.IdDettaglio },
                                CloudPortingType = cloudPortingType
                            });
                    }

                    return changeTrackings;
                }
            }

            return null;
        }

        /// <summary>
        /// Imports the entities the detail references (article, barcode, VAT code, unit of
        /// measure), then uploads the detail itself; returns false only when the DUE row is
        /// missing.
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            var recordDue = _tabDettaglioPreventiviPortingService.GetRecordDue(dueKeyWrapper);
            if (recordDue == null)
                return false;


            // An article id of zero is treated the same as no article.
            if (recordDue.IdArticolo != null && recordDue.IdArticolo != 0)
            {
                // A new article service instance is created here instead of reusing the field.
                var tabArticoliPortingRestService =
                    new Anagrafiche.TabArticoliPortingRestService(_inizializzazioneServiceInstance,
                        _optionManagerIdentifier);
                tabArticoliPortingRestService.ExecuteImportEntity(new DueKeyWrapper
                {
                    IntKeys = new[] { recordDue.IdArticolo!.Value },
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            // Empty strings are skipped the same way as null for the barcode, VAT code and
            // unit-of-measure keys.
            if (recordDue.Barcode != null && recordDue.Barcode != "")
            {
                var tabBarcodePortingRestService =
                    new Anagrafiche.TabBarcodePortingRestService(_inizializzazioneServiceInstance,
                        _optionManagerIdentifier);
                tabBarcodePortingRestService.ExecuteImportEntity(new DueKeyWrapper
                {
                    StringKey = recordDue.Barcode,
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            if (recordDue.CodiceIva != null && recordDue.CodiceIva != "")
            {
                var tabAliquoteIvaPortingRestService =
                    new Anagrafiche.TabAliquoteIvaPortingRestService(_inizializzazioneServiceInstance,
                        _optionManagerIdentifier);
                tabAliquoteIvaPortingRestService.ExecuteImportEntity(new DueKeyWrapper
                {
                    StringKey = recordDue.CodiceIva,
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            if (recordDue.UM != null && recordDue.UM != "")
            {
                var tabUmPortingRestService =
                    new Anagrafiche.TabUMPortingRestService(_inizializzazioneServiceInstance,
                        _optionManagerIdentifier);
                tabUmPortingRestService.ExecuteImportEntity(new DueKeyWrapper
                {
                    StringKey = recordDue.UM,
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }
            
            // The PUT runs after all referenced entities have been imported; its result does not
            // affect the returned true.
            ExecutePut(dueKeyWrapper);
            return true;
        }
    }
}
