/*
 * Sends supplier-order detail rows from the DUE tables to the cloud REST API at
 * /api/OrdiniFornitoriDettagli, keyed by the pair (order id, row id) held in
 * DueKeyWrapper.IntKeys. ExecutePorting collects keys from change tracking or from a configured
 * query and passes each to the inherited ExecuteAction. A post that comes back with a result code
 * goes to ManageErrors, which can fix a missing prerequisite in the cloud and then lets
 * ExecutePost retry with Livello one higher. Cloud ids from successful posts are written back to
 * the DUE row, and -1 is written for rows that are discarded.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    public class TabDettaglioOrdiniFornitorePortingRestService : PortingUploadRestService
    {
        #region Fields

        /// <summary>
        /// Reads detail rows from DUE, builds the insert and update DTOs, and stores cloud ids back
        /// on the detail rows.
        /// </summary>
        private readonly TabDettaglioOrdiniFornitorePortingService _tabDettaglioOrdiniFornitorePortingService;
        /// <summary>
        /// Used only by ManageErrors, to re-send an article or port its unit-of-measure conversions
        /// when the cloud rejects a line for a missing conversion.
        /// </summary>
        private readonly TabArticoliPortingRestService _tabArticoliPortingRestService;
        /// <summary>
        /// Used by ManageErrors to re-send the order header after the cloud reports a foreign-key
        /// conflict on dbo.OrdineFornitore.
        /// </summary>
        private readonly TabTestateOrdiniFornitorePortingRestService _tabTestateOrdiniFornitorePortingRestService;
        /// <summary>
        /// Clears the header's stored cloud id before the header is re-sent.
        /// </summary>
        private readonly TabTestateOrdiniFornitorePortingService _tabTestateOrdiniFornitorePortingService;
        #endregion

        #region Constructors
        public TabDettaglioOrdiniFornitorePortingRestService(
            Init.InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // All four collaborators are built from the same optionManagerIdentifier, so they work
            // on the same configuration as this service.
            _tabDettaglioOrdiniFornitorePortingService = new TabDettaglioOrdiniFornitorePortingService(optionManagerIdentifier);
            _tabArticoliPortingRestService = new TabArticoliPortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _tabTestateOrdiniFornitorePortingRestService = new TabTestateOrdiniFornitorePortingRestService(inizializzazioneServiceInstance, optionManagerIdentifier);
            _tabTestateOrdiniFornitorePortingService = new TabTestateOrdiniFornitorePortingService(optionManagerIdentifier);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Posts one detail line and returns false when the line is discarded. A failed post can
        /// call itself again through ManageErrors, and each retry raises dueKeyWrapper.Livello by
        /// one.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // An order id of 0 or -1 means the line has no header in DUE. The line is marked with
            // cloud id -1 and skipped, with no request sent.
            if (dueKeyWrapper.IntKeys[0] == -1 || dueKeyWrapper.IntKeys[0] == 0)
            {
                WriteDoubleLogInfo(
                    $"{FwkUserMessage.PortingModificaScartata} " +
                    $"{string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateOrdiniFornitore", "tabDettaglioOrdiniFornitore", $"{dueKeyWrapper.IntKeys[0]}, {dueKeyWrapper.IntKeys[1]}")}");
                _tabDettaglioOrdiniFornitorePortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = -1
                });
                return false;
            }

            var ordineFornitoreDetail = _tabDettaglioOrdiniFornitorePortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // Every request in this class uses JSON with the shared Newtonsoft serializer and a
            // 120-second timeout.
            var restRequest = new RestSharp.RestRequest("/api/OrdiniFornitoriDettagli", RestSharp.Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(ordineFornitoreDetail);

            var response = SendRequestForApiResponse<OrdineFornitoreDettaglioDto>(restRequest, dueKeyWrapper);

            // A non-empty result_code is a cloud error. The post is retried only if ManageErrors
            // reports that it fixed the cause. The Livello > 20 check in ManageErrors ends the
            // retries.
            if (!string.IsNullOrEmpty(response?.result_code))
            {
                if (!ManageErrors(response, dueKeyWrapper))
                    return false;

                dueKeyWrapper.Livello++;
                return ExecutePost(dueKeyWrapper);
            }
            // Without a result code the post counts as done. The cloud id is stored only when the
            // response carries one.
            if (response != null)
            {
                if (response.data != null && response.data.Id != null)
                {
                    dueKeyWrapper.IdCloud = (response?.data?.Id).Value;
                    _tabDettaglioOrdiniFornitorePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        /// <summary>
        /// Updates a line that already has a cloud id. A line with no stored id is posted as new
        /// instead.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabDettaglioOrdiniFornitorePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var restRequestGetById = new RestSharp.RestRequest($"/api/OrdiniFornitoriDettagli/{idCloud}", RestSharp.Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The current cloud record is fetched first and passed to FromDbToDtoUpdate together
            // with the keys, which builds the body for the put.
            var ordineFornitoreDetail = SendRequest<OrdineFornitoreDettaglioDto>(restRequestGetById, dueKeyWrapper);

            var dtoSave = _tabDettaglioOrdiniFornitorePortingService?.FromDbToDtoUpdate(dueKeyWrapper, ordineFornitoreDetail);

            var restRequest = new RestSharp.RestRequest("/api/OrdiniFornitoriDettagli", RestSharp.Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The cloud id goes in the query string as "id", alongside the JSON body.
            restRequest.AddParameter("id", idCloud, RestSharp.ParameterType.QueryString);
            restRequest.AddJsonBody(dtoSave);

            // A result code in the put's response means the cloud rejected the update.
            var responsePut = SendRequestForApiResponse<OrdineFornitoreDettaglioDto>(restRequest, dueKeyWrapper);
            return string.IsNullOrEmpty(responsePut?.result_code);
        }

        /// <summary>
        /// Deletes by chiaveRaccordo rather than by cloud id. The key is the service's
        /// ChiaveRaccordo format filled with the order id and row id. The response is not checked.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idOrdine = dueKeyWrapper.IntKeys[0];
            int idRiga = dueKeyWrapper.IntKeys[1];

            var restRequest = new RestSharp.RestRequest("/api/OrdiniFornitoriDettagli", RestSharp.Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabDettaglioOrdiniFornitorePortingService.ChiaveRaccordo, idOrdine, idRiga), RestSharp.ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Returns the list of changed rows for ChangeTracking and null for AllTables.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // The number of changed rows is recorded in
                        // ChangeTrackingTotaleModificheEntita before they are processed. Each row
                        // becomes a wrapper with its order and row id.
                        var listaDelete = ChangeTrackingPortingService.GetChangededTable<TabDettaglioOrdiniFornitoreChangeTracking>(tabellaDue, cloudPortingType);
                        ChangeTrackingTotaleModificheEntita = listaDelete.Count;
                        foreach (var item in listaDelete)
                        {
                            DueKeyWrapper dueKeyWrapper = new DueKeyWrapper();
                            dueKeyWrapper.IntKeys = new int[] { item.idOrdine, item.idRiga };
                            dueKeyWrapper.CloudPortingType = cloudPortingType;
                            ExecuteAction(tabellaDue, item, dueKeyWrapper);
                        }
                        return listaDelete;
                    }
                case CloudPortingType.AllTables:
                    {
                        var tabDettaglioOrdiniFornitorePortingService = new TabDettaglioOrdiniFornitorePortingService(_optionManagerIdentifier);
                        // The query comes from the AllTables configuration entry whose TabellaDUE
                        // matches tabellaDue.
                        var strSqlTabella = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                        var dueKeyWrapperIds = tabDettaglioOrdiniFornitorePortingService.GetAllId(strSqlTabella);

                        foreach (var dueKeyWrapper in dueKeyWrapperIds)
                        {
                            // Every id from the query is handed on with operation "U", so the
                            // whole table is pushed as updates.
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                        }

                        break;
                    }
            }

            return default;
        }

        #region Private Methods
        /// <summary>
        /// Returns true when the cause of the failed post was handled and the post should be
        /// repeated, and false when the line is given up.
        /// </summary>
        private bool ManageErrors(VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<OrdineFornitoreDettaglioDto> response, DueKeyWrapper dueKeyWrapper)
        {
            // Past 20 attempts the line is discarded, as in the other detail services, so the
            // retries through ExecutePost end.
            if (dueKeyWrapper.Livello > 20)
            {
                WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} {response.result_code} {dueKeyWrapper}: {response.error_message}");
                return false;
            }
            // The cloud lacks a unit conversion for the line's article. This branch handles it
            // only if the DUE line has an article id.
            if (response.result_code == "NotFoundUnitaMisuraConversione")
            {
                var idArticolo = _tabDettaglioOrdiniFornitorePortingService.GetIdArticoloFromChiaveTabellaDue(dueKeyWrapper);
                if (idArticolo == null)
                {
                    WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} L'IdArticolo della tabella DUE [tabDettaglioOrdiniFornitore] è null.");
                    return false;
                }

                // For example, with Livello 0 at the first failure, the article itself is re-sent.
                // If that put succeeds, the post is retried at Livello 2. A second failure then
                // reaches this branch and creates the conversions directly.
                if (dueKeyWrapper.Livello > 1)
                {
                    // Every bracketed value in the error message is collected without its
                    // brackets. Items 1, 2 and 3 are read as the from-unit, the to-unit and the
                    // article's cloud id, and item 0 is not used. A message with fewer than four
                    // bracketed values makes the indexing throw.
                    var attributiMessaggio = Regex.Matches(response.error_message, @"\[(.*?)\]")
                        .Cast<Match>()
                        .Select(match => match?.ToString().Replace("[", "").Replace("]", ""))
                        .ToArray();
                    var unitaMisuraDaDue = Convert.ToInt64(attributiMessaggio[1]);
                    var unitaMisuraAdDue = Convert.ToInt64(attributiMessaggio[2]);
                    var tabArticoliIdCloud = Convert.ToInt64(attributiMessaggio[3]);

                    // Conversions are created in both directions with coefficient 1, so the two
                    // units are treated as equal for this article.
                    var listUnitaMisuraConversione = new List<UnitaMisuraConversioneDtoSave>()
                        {
                            new UnitaMisuraConversioneDtoSave
                            {
                                CoefficienteMoltiplicativo = 1,
                                UnitaMisuraDaId = unitaMisuraDaDue,
                                UnitaMisuraAId = unitaMisuraAdDue,
                                ArticoloId = tabArticoliIdCloud
                            },
                            new UnitaMisuraConversioneDtoSave
                            {
                                CoefficienteMoltiplicativo = 1,
                                UnitaMisuraDaId = unitaMisuraAdDue,
                                UnitaMisuraAId = unitaMisuraDaDue,
                                ArticoloId = tabArticoliIdCloud
                            }
                        };
                    _tabArticoliPortingRestService.PortingUnitaMisuraConversione(new DueKeyWrapper { IntKeys = new[] { idArticolo.Value }, IdCloud = tabArticoliIdCloud }, listUnitaMisuraConversione);

                    return true;
                }

                // Livello is raised here as well as in ExecutePost, so this path uses up two
                // levels per attempt.
                dueKeyWrapper.Livello++;
                return _tabArticoliPortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new[] { idArticolo.Value } });
            }
            // A conflict that names dbo.OrdineFornitore means the header the line points to is not
            // usable in the cloud.
            if (response.result_code == "StatementConflicted" && response.error_message.Contains("\"dbo.OrdineFornitore\""))
            {
                var isEsisteTestataOrdineFornitore = _tabDettaglioOrdiniFornitorePortingService.IsEsisteTestataOrdineFornitore(dueKeyWrapper);


                // If the header is missing in DUE too, the line is marked -1 and discarded, as in
                // the check at the start of ExecutePost.
                if (!isEsisteTestataOrdineFornitore)
                {
                    WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} {string.Format(FwkUserMessage.NotFoundTestataDue, "tabTestateOrdiniFornitore", "tabDettaglioOrdiniFornitore", dueKeyWrapper.IntKeys[0])}");

                    _tabDettaglioOrdiniFornitorePortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
                    {
                        IntKeys = dueKeyWrapper.IntKeys,
                        IdCloud = -1
                    });
                    return false;
                }
                
                WriteDoubleLogInfo($"Sbianco idcloud testata.");
                // The header's cloud id is cleared first and the header is then re-sent. The
                // result of that put decides whether the line is posted again.
                _tabTestateOrdiniFornitorePortingService?.AggiornaNullIdCloudDue(new DueKeyWrapper()
                {
                    IntKeys = dueKeyWrapper.IntKeys,
                    IdCloud = null
                });
                return _tabTestateOrdiniFornitorePortingRestService.ExecutePut(new DueKeyWrapper { IntKeys = new[] { dueKeyWrapper.IntKeys[0] } });
            }

            // Any other result code is not handled, so the line is given up.
            return false;
        }
        #endregion
        #endregion
    }
}
