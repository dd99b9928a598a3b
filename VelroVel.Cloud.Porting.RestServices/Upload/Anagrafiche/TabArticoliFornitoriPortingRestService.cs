/*
 * Sends article–supplier rows from the local DUE table to the REST API at /api/ArticoliFornitori.
 * Each row is identified by a three-part key: article id and supplier id as IntKeys and the
 * supplier article code as StringKey. ExecutePorting feeds rows from change tracking or from a
 * configured query into ExecuteAction. ExecutePost refuses rows without a code. ExecutePut tries
 * the stored cloud id first, then a ChiaveRaccordo search, and otherwise inserts. After a
 * successful insert or update, the returned id is written back locally.
 */
using System.Linq;
using System;
using AutoMapper;
using RestSharp;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenza;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloFornitore;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabArticoliFornitoriPortingRestService : PortingUploadRestService
    {
        private readonly TabArticoliFornitoriPortingService _tabArticoliFornitoriPortingService;

        public TabArticoliFornitoriPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabArticoliFornitoriPortingService = new TabArticoliFornitoriPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var lsptTabArticoliFornitori = ChangeTrackingPortingService.GetChangededTable<TabArticoliFornitoriChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = lsptTabArticoliFornitori.Count;
                    foreach (var item in lsptTabArticoliFornitori)
                    {
                        // The key order matters: ExecutePut and ExecuteDelete read IntKeys[0] as
                        // the article, IntKeys[1] as the supplier and StringKey as the supplier
                        // code.
                        ExecuteAction(tabellaDue, item, new DueKeyWrapper { StringKey = item.CodiceArticoloFornitore, IntKeys = new int[] { item.IdArticolo, item.IdFornitore } });
                    }
                    return lsptTabArticoliFornitori;
                case CloudPortingType.AllTables:
                    var tabArticoliFornitori = new TabArticoliFornitoriPortingService(_optionManagerIdentifier);
                    // The query is null when there is no TableConfig or no AllTables entry with
                    // this TabellaDUE.
                    var queryTabArticoliFornitori = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                    foreach (var item in tabArticoliFornitori.GetAllId(queryTabArticoliFornitori))
                    {
                        // Every id from the query is processed as an update ("U"), the same as in
                        // the area-of-competence service.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                    }
                    break;
            }
            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var obj = _tabArticoliFornitoriPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);

            // Controllo valore obbligatorio
            if (string.IsNullOrEmpty(obj.Codice) || string.IsNullOrWhiteSpace(obj.Codice))
            {
                // A row with an empty or whitespace code is logged as discarded and reported with
                // false, and no request is sent.
                WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} Codice articolo fornitore non valorizzato in tabella DUE TabArticoliFornitori.");
                return false;
            }

            RestRequest request = new RestRequest("/api/ArticoliFornitori", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(obj);

            var articolo = SendRequest<ArticoloFornitoreDto>(request, dueKeyWrapper);
            if (articolo != null)
            {
                if (articolo.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = articolo.Id.Value;
                    _tabArticoliFornitoriPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var id = _tabArticoliFornitoriPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // Without a locally stored cloud id, the record is inserted directly and the
            // ChiaveRaccordo search below is not tried.
            if (!id.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            RestRequest request = new RestRequest(string.Format("/api/ArticoliFornitori/{0}", id), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var dtoOnline = SendRequest<ArticoloFornitoreDto>(request, dueKeyWrapper);

            // When the GET by stored id yields no DTO, the record is searched for by its logical
            // key before deciding to insert.
            if (dtoOnline == null)
            {
                request = new RestRequest("/api/ArticoliFornitori", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // id articolo, id fornritore, codice fornitore sono le chiavi logiche di un articolo fornitore
                // In questa modo si evitano duplicati e l'errore: genera un errore Chiave già esistente durante l'inserimento
                int idArticolo = dueKeyWrapper.IntKeys[0];
                int idFornitore = dueKeyWrapper.IntKeys[1];
                // The code is cleaned before being formatted into ChiaveRaccordo: spaces are
                // removed and apostrophes become _APICE_, so "AB 'X" becomes "AB_APICE_X".
                // ExecuteDelete applies the same cleaning.
                string codiceFornitore = dueKeyWrapper.StringKey;

                // se non lo trova Crea
                request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_tabArticoliFornitoriPortingService.ChiaveRaccordo, idArticolo, idFornitore, codiceFornitore?.Replace(" ", "").Replace("'", "_APICE_"))}')", ParameterType.QueryString);
                // Only the first page of up to 200 results is requested, and only its first item
                // is used.
                request.AddOrUpdateParameter("$pagesize", "200", ParameterType.QueryString);
                request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                QueryResultDto<ArticoloFornitoreDto> result = SendRequestForQueryResult<ArticoloFornitoreDto>(request, dueKeyWrapper);

                dtoOnline = result?.Items?.FirstOrDefault();
                if (dtoOnline == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // The PUT then targets the id of the record found by key instead of the stored id
                // that failed.
                id = dtoOnline.Id;
            }

            // The update DTO is built from the local row and the online record, whichever way that
            // record was found.
            var obj = _tabArticoliFornitoriPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoOnline);
            request = new RestRequest("/api/ArticoliFornitori", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id travels as a query-string parameter, as in the other PUT requests of
            // these services.
            request.AddParameter("id", id, ParameterType.QueryString);

            request.AddJsonBody(obj);

            var dtoUpdate = SendRequest<ArticoloFornitoreDto>(request, dueKeyWrapper);

            // The id from the update response is saved again, which refreshes the local link when
            // the record was found by key rather than by the stored id.
            if (dtoUpdate != null)
            {
                if (dtoUpdate.Id != null)
                {
                    dueKeyWrapper.IdCloud = (long)dtoUpdate.Id;
                    _tabArticoliFornitoriPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // These three values are the same logical key parts that ExecutePorting put into the
            // wrapper.
            int id1 = dueKeyWrapper.IntKeys[0];
            int id2 = dueKeyWrapper.IntKeys[1];
            string id3 = dueKeyWrapper.StringKey;

            RestRequest request = new RestRequest("/api/ArticoliFornitori", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The delete matches the record by ChiaveRaccordo, built with the same code cleaning
            // as the lookup in ExecutePut so that both produce the same key.
            request.AddParameter("chiaveRaccordo", string.Format(_tabArticoliFornitoriPortingService.ChiaveRaccordo, id1, id2, id3?.Replace(" ", "").Replace("'", "_APICE_")), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
