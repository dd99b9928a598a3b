/*
 * Pushes purchase-price rows from the local tables to the cloud REST endpoint /api/PrezziAcquisto.
 * ExecutePorting gathers row keys either from change tracking or from a configured full-table
 * query, and hands each one to the inherited ExecuteAction. Each key is a DueKeyWrapper: the
 * supplier article code is the string key, and the supplier id and three variant ids are the
 * integer keys in positions 0 to 3. ExecutePut and ExecuteDelete read those same positions to
 * build the ChiaveRaccordo match key. ExecutePut updates the matching cloud record, removes extra
 * copies of it, and falls back to ExecutePost when no cloud match exists.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.PrezzoAcquisto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Implements the inherited post, put and delete operations for purchase prices on top of the
    /// shared upload plumbing of PortingUploadRestService.
    /// </summary>
    public class TabPrezziAcquistoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and used by ExecutePost, ExecutePut and ExecuteDelete;
        /// the AllTables branch builds its own separate instance.
        /// </summary>
        private readonly TabPrezziAcquistoPortingService _tabPrezziAcquistoPortingService;

        public TabPrezziAcquistoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) :
            base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPrezziAcquistoPortingService = new TabPrezziAcquistoPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // The changed rows are counted into ChangeTrackingTotaleModificheEntita before
                    // processing starts, and the list is returned to the caller afterwards.
                    List<TabPrezziAcquistoChangeTracking> changetrackedTable = ChangeTrackingPortingService.GetChangededTable<TabPrezziAcquistoChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = changetrackedTable.Count;
                    // The integer key order is supplier, then variants 1, 2 and 3; ExecutePut and
                    // ExecuteDelete depend on these positions.
                    changetrackedTable.ForEach(x => ExecuteAction(tabellaDue, x, new DueKeyWrapper()
                    {
                        StringKey = x.CodiceArticoloFornitore,
                        IntKeys = new int[] { x.idFornitore, x.idVariante1, x.idVariante2, x.idVariante3 }
                    }));
                    return changetrackedTable;

                case CloudPortingType.AllTables:
                    TabPrezziAcquistoPortingService portingService = new TabPrezziAcquistoPortingService(_optionManagerIdentifier);
                    // Looks up the query text configured for this table and passes it to GetAllId;
                    // it is null when the option manager or its table config is null.
                    string conf = _optionManagerIdentifier?
                        .TableConfig?
                        .AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)
                        .Query;

                    foreach (DueKeyWrapper id in portingService.GetAllId(conf))
                    {
                        // In a full-table run every key is treated as an update, marked by
                        // operation "U", so ExecutePut decides whether to update or insert.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
                default:
                    break;
            }

            // Only the change-tracking branch returns its list; a full-table run and any other
            // porting type return null.
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The second argument is null because no cloud record exists yet. A ProdottoId of 0
            // means the row has no product mapping, so it is logged and false is returned without
            // calling the API.
            PrezzoAcquistoDtoSave PrezzoAcquistoDtoSave = _tabPrezziAcquistoPortingService?.FromDbToDtoInsert(dueKeyWrapper, null);
            if (PrezzoAcquistoDtoSave.ProdottoId == 0)
            {
                WriteDoubleLogInfo("ATTENZIONE: Record scartato per mancanza di associazione con il prodotto nel DUE.");
                return false;
            }

            // The timeout is 120000 ms, two minutes; every request in this class uses the same
            // format, timeout and serializer.
            RestRequest request = new RestRequest("/api/PrezziAcquisto", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            request.AddJsonBody(PrezzoAcquistoDtoSave);
            PrezzoAcquistoDto response = SendRequest<PrezzoAcquistoDto>(request, dueKeyWrapper);

            // When the API returns an Id, it is stored on the key and written back locally through
            // AggiornaIdCloudDue. True is returned even if no Id came back.
            if (response != null && response.Id.HasValue)
            {
                dueKeyWrapper.IdCloud = response.Id.Value;
                _tabPrezziAcquistoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Each tuple holds an unused first value, the cloud product id and the cloud supplier
            // id. When there are none, the result of ExecutePost is returned instead.
            IEnumerable<Tuple<long?, long?, int?>> ids = _tabPrezziAcquistoPortingService?.GetFromChiaveTabellaDue(dueKeyWrapper);

            if (ids.Any())
            {
                foreach (var data in ids)
                {
                    _ = data.Item1;
                    var IdProdotto = data.Item2;
                    var IdFornitore = data.Item3;

                    var idFornitore = dueKeyWrapper.IntKeys[0];
                    var i1 = dueKeyWrapper.IntKeys[1];
                    var i2 = dueKeyWrapper.IntKeys[2];
                    var i3 = dueKeyWrapper.IntKeys[3];
                    var codiceArticoloFornitore = dueKeyWrapper.StringKey;

                    // Tuples that lack a product or supplier id are skipped without logging.
                    if (IdProdotto != null && IdFornitore != null)
                    {
                        // Keeps the first four integer keys and appends the cloud supplier id as a
                        // fifth. For example, {7,1,0,0} with supplier 42 becomes {7,1,0,0,42}.
                        // Taking four first stops the array from growing on later tuples. The
                        // changed key then reaches FromDbToDtoUpdate and ExecutePost.
                        List<int> integers = dueKeyWrapper.IntKeys.Take(4).ToList();
                        integers.Add(IdFornitore.Value);
                        dueKeyWrapper.IntKeys = integers.ToArray();

                        RestRequest resultRequest = new RestRequest("/api/PrezziAcquisto", Method.GET)
                        {
                            RequestFormat = DataFormat.Json,
                            Timeout = 120000,
                            JsonSerializer = NewtonsoftJsonSerializer.Default,
                        };

                        // Fills the ChiaveRaccordo format string with the supplier, the article
                        // code and the three variants. The code has its spaces removed and its
                        // apostrophes replaced, so "AB 'X" becomes "AB_APICE_X". The filter also
                        // requires the same product id.
                        resultRequest.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_tabPrezziAcquistoPortingService.ChiaveRaccordo, idFornitore, codiceArticoloFornitore?.Replace(" ", "").Replace("'", "_APICE_"), i1, i2, i3)}') AND ProdottoId EqualTo ('{IdProdotto}')", ParameterType.QueryString);
                        // Only the first page of up to 200 matches is read.
                        resultRequest.AddOrUpdateParameter("$pagesize", "200", ParameterType.QueryString);
                        resultRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                        var result = SendRequestForQueryResult<PrezzoAcquistoDto>(resultRequest, dueKeyWrapper);

                        List<PrezzoAcquistoDto> PrezziAcquistoDuplicati = result?.Items?.ToList();
                        if (PrezziAcquistoDuplicati != null && PrezziAcquistoDuplicati.Any())
                        {
                            // When several cloud records share the key, all but the last are
                            // deleted and only the last is updated, which leaves a single copy.
                            int lastIndex = PrezziAcquistoDuplicati.Count - 1;
                            for (int index = 0; index <= lastIndex; index++)
                            {
                                PrezzoAcquistoDto PrezzoAcquistoAttuale = PrezziAcquistoDuplicati[index];
                                if (index == lastIndex)
                                {
                                    // The update DTO is built from the local row together with the
                                    // surviving cloud record.
                                    PrezzoAcquistoDtoSave PrezzoAcquistoDtoSave = _tabPrezziAcquistoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, PrezzoAcquistoAttuale);
                                    RestRequest request = new RestRequest("/api/PrezziAcquisto", Method.PUT)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = NewtonsoftJsonSerializer.Default,
                                    };
                                    // The record id is sent as a query-string parameter, not in
                                    // the path.
                                    request.AddParameter("id", PrezzoAcquistoAttuale?.Id, ParameterType.QueryString);
                                    request.AddJsonBody(PrezzoAcquistoDtoSave);
                                    try
                                    {
                                        SendRequest<PrezzoAcquistoDto>(request, dueKeyWrapper);
                                    }
                                    catch (Exception e)
                                    {
                                        // Recovery runs only when the error message carries the
                                        // duplicate marker; any other failure is rethrown.
                                        if (e.Message.Contains("[PrezzoAcquistoDuplicato]"))
                                        {
                                            resultRequest = new RestRequest("/api/PrezziAcquisto", Method.GET)
                                            {
                                                RequestFormat = DataFormat.Json,
                                                Timeout = 120000,
                                                JsonSerializer = NewtonsoftJsonSerializer.Default,
                                            };
                                            // This second lookup matches on product and supplier
                                            // article instead of ChiaveRaccordo, so it finds the
                                            // records that collide on the server.
                                            resultRequest.AddOrUpdateParameter("$filter", $"ProdottoId EqualTo ('{PrezzoAcquistoDtoSave.ProdottoId}') " +
                                                                                          $"AND ArticoloFornitoreId EqualTo ('{PrezzoAcquistoDtoSave.ArticoloFornitoreId}')", ParameterType.QueryString);
                                            resultRequest.AddOrUpdateParameter("$pagesize", "200", ParameterType.QueryString);
                                            resultRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                                            result = SendRequestForQueryResult<PrezzoAcquistoDto>(resultRequest, dueKeyWrapper);

                                            List<PrezzoAcquistoDto> prezziAcquistoCloud = result?.Items?.ToList();
                                            // Groups the records by AziendaId, takes the first
                                            // group that has more than one record, and picks the
                                            // lowest Id in that group. For example, groups A {5,
                                            // 9} and B {7} give 5.
                                            var idPrezzoAcquistoDaEliminare = prezziAcquistoCloud
                                                                .GroupBy(x => x.AziendaId)
                                                                .Where(x => x.Count() > 1)
                                                                .Select(x => x.OrderBy(y => y.Id)
                                                                              .Select(z => z.Id)
                                                                              .FirstOrDefault())
                                                                .Select(x => x)
                                                                .FirstOrDefault();

                                            // If no company has more than one record, nothing is
                                            // deleted and the original exception is rethrown
                                            // below.
                                            if (idPrezzoAcquistoDaEliminare != null)
                                            {
                                                RestRequest deleteRequest = new RestRequest($"/api/PrezziAcquisto/{idPrezzoAcquistoDaEliminare}", Method.DELETE)
                                                {
                                                    RequestFormat = DataFormat.Json,
                                                    Timeout = 120000,
                                                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                                                };

                                                SendRequest(deleteRequest, dueKeyWrapper);

                                                // Rebuilds the DTO and retries the PUT once; a
                                                // second failure propagates. Returning true here
                                                // skips any remaining tuples.
                                                PrezzoAcquistoDtoSave = _tabPrezziAcquistoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, PrezzoAcquistoAttuale);
                                                request = new RestRequest("/api/PrezziAcquisto", Method.PUT)
                                                {
                                                    RequestFormat = DataFormat.Json,
                                                    Timeout = 120000,
                                                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                                                };
                                                request.AddParameter("id", PrezzoAcquistoAttuale?.Id, ParameterType.QueryString);
                                                request.AddJsonBody(PrezzoAcquistoDtoSave);

                                                SendRequest<PrezzoAcquistoDto>(request, dueKeyWrapper);

                                                return true;
                                            }
                                        }
                                        // A bare throw keeps the original stack trace.
                                        throw;
                                    }
                                }
                                else
                                {
                                    // Earlier duplicates are deleted by id in the URL path.
                                    RestRequest deleteRequest = new RestRequest($"/api/PrezziAcquisto/{PrezzoAcquistoAttuale?.Id}", Method.DELETE)
                                    {
                                        RequestFormat = DataFormat.Json,
                                        Timeout = 120000,
                                        JsonSerializer = NewtonsoftJsonSerializer.Default,
                                    };

                                    SendRequest(deleteRequest, dueKeyWrapper);
                                }
                            }
                        }
                        else
                        {
                            // With no cloud match, the row is inserted. The result of ExecutePost
                            // is ignored and the loop continues with the next tuple.
                            ExecutePost(dueKeyWrapper);
                        }
                    }
                }
            }
            else
            {
                return ExecutePost(dueKeyWrapper);
            }

            // True is returned after the loop, whatever happened to the individual tuples.
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Needs at least four integer keys in the same order that ExecutePorting builds them.
            var idFornitore = dueKeyWrapper.IntKeys[0];
            var i1 = dueKeyWrapper.IntKeys[1];
            var i2 = dueKeyWrapper.IntKeys[2];
            var i3 = dueKeyWrapper.IntKeys[3];
            var codiceArticoloFornitore = dueKeyWrapper.StringKey;

            RestRequest request = new RestRequest("/api/PrezziAcquisto", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };

            // Deletes by match key rather than cloud id, using the same space and apostrophe
            // handling on the article code as the filter in ExecutePut.
            request.AddParameter($"chiaveRaccordo", string.Format($"{_tabPrezziAcquistoPortingService?.ChiaveRaccordo}", idFornitore, codiceArticoloFornitore?.Replace(" ", "").Replace("'", "_APICE_"), i1, i2, i3), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
