/*
 * Pushes currency rows to a remote REST API under /api/Valute, creating, updating or deleting the
 * cloud record for each key. ExecutePorting picks the rows, either from the change-tracking list
 * for the table or from every id returned by a configured query, and passes each one to the base
 * class's ExecuteAction. The post, put and delete methods share one TabValutePortingService, which
 * maps database rows to DTOs and reads and stores the link between a local key and its cloud id.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabValutePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Shared by post, put and delete for mapping rows and reading and writing cloud-id links.
        /// </summary>
        private readonly TabValutePortingService _tabValutePortingService;

        public TabValutePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabValutePortingService = new TabValutePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabValuteChangeTracking> tabValuteChangeTrackings = ChangeTrackingPortingService.GetChangededTable<TabValuteChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The total of changed rows is recorded before any row is processed.
                    ChangeTrackingTotaleModificheEntita = tabValuteChangeTrackings.Count;

                    foreach (TabValuteChangeTracking riga in tabValuteChangeTrackings)
                    {
                        // Each change row is keyed by its single integer key, idValuta.
                        ExecuteAction(tabellaDue, riga, new DueKeyWrapper { IntKeys = new[] { riga.idValuta } });
                    }

                    // Only the change-tracking path returns its rows; the full-table path falls
                    // through to return null.
                    return tabValuteChangeTrackings;

                case CloudPortingType.AllTables:
                    TabValutePortingService tabValutePortingService = new TabValutePortingService(_optionManagerIdentifier);

                    // The query comes from the first table-config entry whose TabellaDUE equals
                    // the requested table name.
                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (DueKeyWrapper dueKeyWrapper in tabValutePortingService.GetAllId(query))
                    {
                        // A full-table pass has no real change record, so one is built with
                        // operation "U" for every id.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                    }

                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            ValutaDtoSave valutaDtoSave = _tabValutePortingService.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest request = new RestRequest("/api/Valute")
            {
                Method = Method.POST,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddBody(valutaDtoSave);

            // The request timeout of 120000 ms is two minutes.
            ValutaDto risposta = SendRequest<ValutaDto>(request, dueKeyWrapper);

            // If there is no response, or the response has no Id, no cloud id is stored, but the
            // method still returns true.
            if (risposta != null)
            {
                if (risposta.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = risposta.Id.Value;

                    _tabValutePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is found in three steps: the locally stored link first, then an online
            // search by ISO code, and finally a fallback to creating the record through
            // ExecutePost.
            long? id = _tabValutePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!id.HasValue)
            {
                var codice = _tabValutePortingService.GetCodiceIsoFromChiaveTabellaDue(dueKeyWrapper);
                if (!string.IsNullOrEmpty(codice))
                {
                    // For example, the code EUR produces the filter Codice EqualTo ('EUR').
                    id = RecuperaIdCloudOnline<ValutaDto>(dueKeyWrapper, "Valute", "", $"Codice EqualTo ('{codice}')");
                }

                if (!id.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                _tabValutePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            RestRequest request = new RestRequest($"/api/Valute/{id}")
            {
                Method = Method.GET,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current server copy is fetched so that FromDbToDtoUpdate can build the update
            // from it together with the local row.
            ValutaDto risposta = SendRequest<ValutaDto>(request, dueKeyWrapper);

            ValutaDtoSave valutaDtoSave = _tabValutePortingService.FromDbToDtoUpdate(dueKeyWrapper, risposta);

            request = new RestRequest("/api/Valute")
            {
                Method = Method.PUT,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The id goes in the query string, and the body carries the DTO.
            request.AddParameter("id", id.Value, ParameterType.QueryString);
            request.AddBody(valutaDtoSave);

            // The PUT response is not checked, so the method returns true whatever it contains.
            risposta = SendRequest<ValutaDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete does not use the cloud id. It uses the first integer key, formatted into the
            // ChiaveRaccordo pattern, so idDue 7 replaces {0} with 7.
            int idDue = dueKeyWrapper.IntKeys[0];
            RestRequest request = new RestRequest("/api/Valute")
            {
                Method = Method.DELETE,
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("chiaveRaccordo", string.Format(_tabValutePortingService.ChiaveRaccordo, idDue), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
