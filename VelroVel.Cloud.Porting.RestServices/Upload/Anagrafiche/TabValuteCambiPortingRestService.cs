/*
 * Pushes currency exchange rows from the DUE tables to the cloud REST API, where each row becomes
 * a header (ValuteGiornali) plus a conversion detail (ValuteGiornaliConversioni). ExecutePorting
 * collects rows either from change tracking or from a configured all-rows query and hands each to
 * the inherited ExecuteAction with a key made of initial currency, final currency and valid-from
 * date. ExecutePost reuses or creates a header matching the row's validity dates, writes the
 * header's cloud id back through the porting service, then posts the detail. ExecutePut calls
 * ExecutePost when no cloud id is stored; otherwise it reads the header and its matching details
 * and either inserts or updates them. ExecuteDelete removes the detail by a formatted key string.
 */
using AutoMapper;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornale;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornaleConversione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabValuteCambi;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// The two porting services are built once per instance from the same option manager and shared
    /// by every call below.
    /// </summary>
    public class TabValuteCambiPortingRestService : PortingUploadRestService
    {
        private readonly TabValuteCambiPortingService _tabValuteCambiPortingService;
        /// <summary>
        /// Used only by ExecutePut to turn DUE currency codes into cloud currency ids for the
        /// detail filter.
        /// </summary>
        private readonly TabValutePortingService _tabValutePortingService;
        public TabValuteCambiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabValuteCambiPortingService = new TabValuteCambiPortingService(optionManagerIdentifier);
            _tabValutePortingService = new TabValutePortingService(optionManagerIdentifier);
        }

        public override Object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {

            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each returned item carries ValutaIniziale, ValutaFinale and DataValidoDal,
                    // which become the composite key passed on below.
                    var result = ChangeTrackingPortingService.GetChangededTable<TabValuteCambiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is kept on the inherited property before processing starts, so it
                    // reflects rows found, not rows sent successfully.
                    ChangeTrackingTotaleModificheEntita = result.Count;
                    foreach (var item in result)
                    {
                        // StringKey, StringSecondKey and DateTimeKey are read back by ExecutePut
                        // and ExecuteDelete as initial currency, final currency and valid-from
                        // date.
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper() { StringKey = item.ValutaIniziale, StringSecondKey = item.ValutaFinale, DateTimeKey = item.DataValidoDal });
                    }

                    // Only this branch returns the tracked rows; the AllTables branch breaks out
                    // and the method returns null.
                    return result;
                case CloudPortingType.AllTables:
                    var tabValuteCambiPortingService = new TabValuteCambiPortingService(_optionManagerIdentifier);
                    // Picks the configured query whose TabellaDUE equals the requested table; if
                    // no entry matches, null is passed to GetAllId.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    var listaId = tabValuteCambiPortingService.GetAllId(query);
                    foreach (var dueId in listaId)
                    {
                        // No real change record exists in this mode, so each id is paired with a
                        // synthetic one whose operation is "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, dueId);
                    }

                    break;

            }

            return null;

        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds both the header DTO and the detail DTO from the local row in one call.
            ValutaGiornaleSave valutaGiornaleSave = _tabValuteCambiPortingService.FromDbToDtoInsert(dueKeyWrapper);

            // This GET looks for an existing header with the same validity window, so rows sharing
            // those dates reuse one header.
            RestRequest restRequestIdCloudValuteGiornali = new RestRequest("/api/ValuteGiornali", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The four branches cover every null/non-null pair of dates, so exactly one $filter is
            // always set. For example, start set and end null gives "DataOraInizioValidita EqualTo
            // ('<start>') And DataOraFineValidita IsNull".
            if (valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraInizioValidita == null
                && valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraFineValidita == null)
            {
                restRequestIdCloudValuteGiornali.AddOrUpdateParameter("$filter", "DataOraInizioValidita IsNull And DataOraFineValidita IsNull", ParameterType.QueryString);
            }
            else if (valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraInizioValidita != null
                && valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraFineValidita == null)
            {
                // Dates are formatted with ChiaveRaccordoDataFormat, the same format ExecuteDelete
                // uses when building its key.
                restRequestIdCloudValuteGiornali.AddOrUpdateParameter("$filter", $"DataOraInizioValidita EqualTo ('{valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraInizioValidita.Value.ToString(_tabValuteCambiPortingService.ChiaveRaccordoDataFormat)}') And DataOraFineValidita IsNull", ParameterType.QueryString);
            }
            else if (valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraInizioValidita == null
                && valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraFineValidita != null)
            {
                restRequestIdCloudValuteGiornali.AddOrUpdateParameter("$filter", $"DataOraInizioValidita IsNull And DataOraFineValidita EqualTo ('{valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraFineValidita.Value.ToString(_tabValuteCambiPortingService.ChiaveRaccordoDataFormat)}')", ParameterType.QueryString);
            }
            else if (valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraInizioValidita != null
                && valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraFineValidita != null)
            {
                restRequestIdCloudValuteGiornali.AddOrUpdateParameter("$filter", $"DataOraInizioValidita EqualTo ('{valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraInizioValidita.Value.ToString(_tabValuteCambiPortingService.ChiaveRaccordoDataFormat)}') And DataOraFineValidita EqualTo ('{valutaGiornaleSave.ValutaGiornaleDtoSave.DataOraFineValidita.Value.ToString(_tabValuteCambiPortingService.ChiaveRaccordoDataFormat)}')", ParameterType.QueryString);
            }

            //Inserisco la testata
            ValutaGiornaleDto valutaGiornaleDto = SendRequestForQueryResult<ValutaGiornaleDto>(restRequestIdCloudValuteGiornali)?.Items?.FirstOrDefault();

            // A header is created only when the lookup found none; otherwise the first match is
            // reused as is.
            if (valutaGiornaleDto == null)
            {
                RestRequest restRequestTestata = new RestRequest("/api/ValuteGiornali", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                restRequestTestata.AddJsonBody(valutaGiornaleSave.ValutaGiornaleDtoSave);

                // If this returns null, or a header without Id, no detail is posted and no cloud
                // id is recorded.
                valutaGiornaleDto = SendRequest<ValutaGiornaleDto>(restRequestTestata, dueKeyWrapper);
            }

            //Inserisco la dettali
            if (valutaGiornaleDto != null)
            {
                if (valutaGiornaleDto.Id != null)
                {
                    // The header id is stored on the wrapper and passed to AggiornaIdCloudDue;
                    // ExecutePut later reads an id via GetIdCloudFromChiaveTabellaDue to decide
                    // between insert and update.
                    dueKeyWrapper.IdCloud = valutaGiornaleDto.Id.Value;
                    _tabValuteCambiPortingService.AggiornaIdCloudDue(dueKeyWrapper);

                    RestRequest restRequestRigaDettaglio = new RestRequest("/api/ValuteGiornaliConversioni", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };

                    // Links the detail to the header actually found or created, replacing whatever
                    // FromDbToDtoInsert put there.
                    valutaGiornaleSave.ValutaGiornaleConversioneDtoSave.ValutaGiornaleId = dueKeyWrapper.IdCloud.Value;

                    restRequestRigaDettaglio.AddJsonBody(valutaGiornaleSave.ValutaGiornaleConversioneDtoSave);

                    SendRequest<ValutaGiornaleConversioneDto>(restRequestRigaDettaglio, dueKeyWrapper);
                }
            }

            // Returns true whatever happened to the individual requests.
            return true;
        }


        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A null id means the row was never linked to a cloud header, so the whole row is
            // handled as an insert.
            long? idCloud = _tabValuteCambiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                //insert
                return ExecutePost(dueKeyWrapper);
            }
            else
            {
                // Loads the header by stored id; its Id feeds the detail filter and, in the update
                // branch, the header is sent back unchanged.
                RestRequest restRequestTestata = new RestRequest($"/api/ValuteGiornali/{idCloud}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                var valutaGiornaleCloud = SendRequest<ValutaGiornaleDto>(restRequestTestata, dueKeyWrapper);

                // Cloud ids for both currencies are needed because cloud details are filtered by
                // ValutaDaId and ValutaAId, not by currency codes.
                var idCloudValutaDa = _tabValutePortingService.GetIdCloudFromValutaDue(dueKeyWrapper.StringKey);
                var idCloudValutaA = _tabValutePortingService.GetIdCloudFromValutaDue(dueKeyWrapper.StringSecondKey);

                RestRequest restRequestRigaDettaglio = new RestRequest("/api/ValuteGiornaliConversioni", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // Only the first page of up to 20000 details is requested.
                restRequestRigaDettaglio.AddOrUpdateParameter("$pagesize", "20000", ParameterType.QueryString);
                restRequestRigaDettaglio.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                // Matches details under this header for exactly this currency pair.
                restRequestRigaDettaglio.AddOrUpdateParameter("$filter", $"ValutaGiornaleId EqualTo ('{valutaGiornaleCloud.Id}') And " +
                                                                                         $"ValutaDaId EqualTo ('{idCloudValutaDa}') And " +
                                                                                         $"ValutaAId EqualTo ('{idCloudValutaA}')",
                                                                 ParameterType.QueryString);

                List<ValutaGiornaleConversioneDto> lValutaGiornaleConversioneDto = SendRequestForQueryResult<ValutaGiornaleConversioneDto>(restRequestRigaDettaglio)?.Items?.ToList();

                // No detail for this pair under the header: the header is overwritten from local
                // data and a new detail is inserted.
                if (!lValutaGiornaleConversioneDto.Any())
                {
                    ValutaGiornaleSave valutaGiornaleSave =
                        _tabValuteCambiPortingService?.FromDbToDtoInsert(dueKeyWrapper);

                    RestRequest restRequestTestataEdit = new RestRequest("/api/ValuteGiornali", Method.PUT)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };

                    // The header id travels as a query-string parameter, not in the path.
                    restRequestTestataEdit.AddParameter("id", idCloud, ParameterType.QueryString);
                    restRequestTestataEdit.AddJsonBody(valutaGiornaleSave.ValutaGiornaleDtoSave);

                    SendRequest<ValutaGiornaleDto>(restRequestTestataEdit, dueKeyWrapper);

                    //Inserisco la dettali
                    {
                        RestRequest restRequestRigaDettaglioIns = new RestRequest("/api/ValuteGiornaliConversioni", Method.POST)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };

                        // Uses the stored header id directly rather than looking the header up by
                        // dates as ExecutePost does.
                        valutaGiornaleSave.ValutaGiornaleConversioneDtoSave.ValutaGiornaleId = idCloud.Value;

                        restRequestRigaDettaglioIns.AddJsonBody(valutaGiornaleSave.ValutaGiornaleConversioneDtoSave);

                        SendRequest<ValutaGiornaleConversioneDto>(restRequestRigaDettaglioIns, dueKeyWrapper);
                    }
                }
                else
                {
                    RestRequest restRequestTestataEdit = new RestRequest("/api/ValuteGiornali", Method.PUT)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };

                    restRequestTestataEdit.AddParameter("id", idCloud, ParameterType.QueryString);
                    // The header is returned to the server exactly as read, so in this branch
                    // local data never changes header fields.
                    restRequestTestataEdit.AddJsonBody(valutaGiornaleCloud);

                    SendRequest<ValutaGiornaleDto>(restRequestTestataEdit, dueKeyWrapper);

                    // Every detail matched by the filter is updated from the same local row.
                    foreach (var valutaGiornaleConversioneDto in lValutaGiornaleConversioneDto)
                    {
                        ValutaGiornaleNoSave modelForKeyClass = new ValutaGiornaleNoSave()
                        {
                            ValutaGiornaleDto = valutaGiornaleCloud,
                            ValutaGiornaleConversioneDto = valutaGiornaleConversioneDto
                        };

                        // The update DTO is built from the local row with the cloud header and
                        // current detail supplied as the model.
                        var valutaGiornaleSave = _tabValuteCambiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, modelForKeyClass);

                        RestRequest restRequestRigaDettaglioEdit = new RestRequest("/api/ValuteGiornaliConversioni", Method.PUT)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default
                        };

                        // Targets the existing cloud detail by its own id; the body's header id is
                        // then forced to the stored one.
                        restRequestRigaDettaglioEdit.AddParameter("id", valutaGiornaleConversioneDto.Id, ParameterType.QueryString);

                        //Forzo l'id testata
                        valutaGiornaleSave.ValutaGiornaleConversioneDtoSave.ValutaGiornaleId = idCloud.Value;

                        restRequestRigaDettaglioEdit.AddJsonBody(valutaGiornaleSave.ValutaGiornaleConversioneDtoSave);

                        SendRequest<ValutaGiornaleConversioneDto>(restRequestRigaDettaglioEdit, dueKeyWrapper);
                    }
                }
            }

            // Like ExecutePost, returns true regardless of request outcomes.
            return true;
        }

        /// <summary>
        /// Only the conversion detail is deleted; the header stays on the server.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            string valutaIniziale = dueKeyWrapper.StringKey;
            string valutaFinale = dueKeyWrapper.StringSecondKey;
            // DateTimeKey must be set: the .Value read below throws when it is null.
            DateTime? dataValidoDal = dueKeyWrapper.DateTimeKey;

            RestRequest restRequestRigaDettaglio = new RestRequest($"/api/ValuteGiornaliConversioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };


            // The ChiaveRaccordo template is filled with initial currency, final currency and the
            // valid-from date formatted with ChiaveRaccordoDataFormat, identifying the detail
            // without a cloud id.
            restRequestRigaDettaglio.AddParameter("chiaveRaccordo", string.Format(_tabValuteCambiPortingService.ChiaveRaccordo, valutaIniziale, valutaFinale, dataValidoDal.Value.ToString(_tabValuteCambiPortingService.ChiaveRaccordoDataFormat)), ParameterType.QueryString);



            // Uses the non-generic SendRequest, so no response body is read.
            SendRequest(restRequestRigaDettaglio, dueKeyWrapper);
        }
    }
}
