/*
 * Keeps province records in the cloud REST API under /api/Province in step with the local
 * database, and records which cloud id belongs to each local key. ExecutePorting drives the work
 * through the base class's ExecuteAction, either for change-tracked rows or for every key that a
 * configured query returns. ExecutePut looks up the stored cloud id for a key and falls back to
 * ExecutePost when there is none. Otherwise it reads the current cloud record before sending the
 * update. ExecuteGet matches a province on the cloud by its code, stores the returned id, and then
 * pushes the local row through ExecutePut.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Provincia;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabProvincePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Local-side helper that builds the DTOs and reads and writes the mapping between local
        /// keys and cloud ids; it is built from the same option manager that is passed to the base
        /// class.
        /// </summary>
        private readonly TabProvincePortingService _provinciaPortingService;

        public TabProvincePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _provinciaPortingService = new TabProvincePortingService(optionManagerIdentifier);
        }
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            RestRequest request = new RestRequest("/api/Province", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The filter is added without URL encoding, so the string key goes into the query text
            // exactly as it is, between single quotes; for example, key MI gives Codice equalto
            // ('MI').
            request.AddOrUpdateParameter("$filter", $"Codice equalto ('{dueKeyWrapper.StringKey}')", ParameterType.QueryStringWithoutEncode);

            var province = SendRequestForQueryResult<ProvinciaDto>(request, dueKeyWrapper);

            // Only the first returned item counts; if the query returns nothing or that item has
            // no Id, nothing is stored and no update follows.
            if (province != null && province.Items?.FirstOrDefault()?.Id != null)
            {
                // The check above ensures the first item's Id is present, which the cast and
                // null-forgiving operator rely on.
                dueKeyWrapper.IdCloud = (long)province.Items?.FirstOrDefault()?.Id!;
                _provinciaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                // With the cloud id stored, the local integer id is found from the province code
                // and the row is sent through ExecutePut. That call now finds the cloud id, so it
                // updates the record instead of inserting one; this step is skipped when the code
                // is blank or no local id matches it.
                if(!String.IsNullOrWhiteSpace(dueKeyWrapper.StringKey))
                {
                    var idTabellaDue = _provinciaPortingService.GetIdDueFromCodiceProvincia(dueKeyWrapper.StringKey);
                    if(idTabellaDue.HasValue)
                        ExecutePut(new DueKeyWrapper { IntKeys = new int[] { idTabellaDue.Value } });  
                }
                
            }

        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The insert DTO is built from the local row for this key before any request is made.
            ProvinciaDtoSave provinciaDtoSave = _provinciaPortingService.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest request = new RestRequest("/api/Province", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddBody(provinciaDtoSave);

            var provinciaDto = SendRequest<ProvinciaDto>(request, dueKeyWrapper);

            // If the response is null or has no Id, no cloud id is stored, yet the method still
            // returns true.
            if (provinciaDto != null)
            {
                if (provinciaDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = provinciaDto.Id.Value;
                    _provinciaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _provinciaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // No cloud id is stored for this key yet, so the record is created instead of
                // updated.
                return ExecutePost(dueKeyWrapper);
            }

            RestRequest request = new RestRequest($"/api/Province/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is fetched so that FromDbToDtoUpdate can build the update
            // from it together with the local row.
            var provinciaCloud = SendRequest<ProvinciaDto>(request, dueKeyWrapper);

            ProvinciaDtoSave provinciaDtoSave = _provinciaPortingService.FromDbToDtoUpdate(dueKeyWrapper, provinciaCloud!);

            request = new RestRequest("/api/Province", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The PUT path carries no id; the cloud id is sent as the query parameter id.
            request.AddParameter("id", idCloud, ParameterType.QueryStringWithoutEncode);
            request.AddBody(provinciaDtoSave);

            // The response is not used and the method returns true whatever it contains.
            SendRequest<ProvinciaDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first int key goes straight into the GET path to read the cloud record whose
            // Codice forms the delete key.
            int provinciaID = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest($"/api/Province/{provinciaID}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var provinciaCloud = SendRequest<ProvinciaDto>(request, dueKeyWrapper);

            request = new RestRequest("/api/Province", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // ChiaveRaccordo is a format string filled with the cloud record's Codice; the delete
            // is addressed by that value rather than by an id in the path.
            request.AddParameter("chiaveRaccordo", string.Format(_provinciaPortingService.ChiaveRaccordo, provinciaCloud!.Codice!), ParameterType.QueryStringWithoutEncode);
            SendRequest(request, dueKeyWrapper);
        }

        public override object? ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:


                    List<TabProvinceChangeTracking> listaModifiche = ChangeTrackingPortingService.GetChangededTable<TabProvinceChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The total is recorded before any row is processed.
                    ChangeTrackingTotaleModificheEntita = listaModifiche.Count;

                    foreach (TabProvinceChangeTracking record in listaModifiche)
                    {
                        // Each changed row is handled with its id as the only int key.
                        ExecuteAction(tabellaDue, record, new DueKeyWrapper { IntKeys = new int[] { record.id } });
                    }

                    return listaModifiche;

                case CloudPortingType.AllTables:

                    //recuperare le tabelle oggetto del porting
                    var provincePortingService = new TabProvincePortingService(_optionManagerIdentifier);

                    //recuperare la query per ritornare la lista di chiavi da processare
                    string? massivaQuery = _optionManagerIdentifier.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    //effettuare la splotto dello storico per tutte le chiavi della tabella a partire da un valore passato sul config
                    foreach (var item in provincePortingService.GetAllId(massivaQuery))
                    {
                        // No change-tracking row exists in this mode, so each key is handled with
                        // a synthetic record whose operation code is G.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "G" }, item);
                    }

                    break;

                default:
                    break;
            }

            // Only the ChangeTracking case returns data; AllTables and any other type return null.
            return default;
        }
    }
}
