/*
 * Pushes origin records, keyed by idOrigine, from a local table to the /api/Origini REST endpoint,
 * following the same pattern as PIZTabModificheComandaRestService. ExecutePorting collects keys
 * from change tracking or from a configured full-table query and hands each one to ExecuteAction,
 * and ExecuteImportEntity does the same for a single idOrigine. ExecutePost sends the DTO and
 * stores the returned Id as the cloud id. ExecutePut looks for the cloud id locally, then on the
 * server through RecuperaIdCloudOnline, and falls back to ExecutePost only when both come up
 * empty.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Origine;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabOriginiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Used by every per-record method for DTO building, cloud id lookup and write-back; the
        /// AllTables branch creates a separate instance.
        /// </summary>
        private readonly PIZTabOriginiPortingService _pizTabOriginiPortingService;

        public PIZTabOriginiPortingRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabOriginiPortingService = new PIZTabOriginiPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Inserts an origin and records the Id the server returns; returns true unless something
        /// throws, whether or not an Id came back.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dataToSend = _pizTabOriginiPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            var request = new RestRequest("/api/Origini", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            // AddBody relies on the RequestFormat Json and the Newtonsoft serializer set above to
            // send the DTO as JSON.
            request.AddBody(dataToSend);

            var resultData = SendRequest<OrigineDto>(request, dueKeyWrapper);
            if (resultData != null)
            {
                // With no Id in the response, nothing is written back and later updates will again
                // find no local cloud id.
                if (resultData.Id != null)
                {
                    dueKeyWrapper.IdCloud = resultData.Id;
                    _pizTabOriginiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;

        }

        /// <summary>
        /// Updates an origin. The cloud id is sought locally first, then on the server, and the
        /// record is inserted only when neither holds one.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _pizTabOriginiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // Searches the Origini resource by the formatted linking key; for idOrigine 7,
                // ChiaveRaccordo's {0} placeholder becomes 7.
                idCloud = RecuperaIdCloudOnline<OrigineDto>(dueKeyWrapper, "Origini", string.Format(_pizTabOriginiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // After an online match, the local link is refreshed before the update is
                    // sent.
                    _pizTabOriginiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }



            // The current server copy is read so FromDbToDtoUpdate can combine it with the local
            // row.
            var request = new RestRequest(string.Format("/api/Origini/{0}", idCloud), Method.GET)
            {

                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            var result = SendRequest<OrigineDto>(request, dueKeyWrapper);
            var dataToSend = _pizTabOriginiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, result);



            request = new RestRequest("/api/Origini", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            // As in the insert, the cloud id goes in the id query parameter and the DTO in the
            // body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddBody(dataToSend);

            var resultData = SendRequest<OrigineDto>(request, dueKeyWrapper);



            return true;
        }

        /// <summary>
        /// Removes the remote origin by linking key, so no cloud id lookup takes place here.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; an empty IntKeys array throws here.
            int chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Origini", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabOriginiPortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// Returns the change-tracking list for ChangeTracking, and null for AllTables or any other
        /// porting type.
        /// </summary>
        public override Object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        var datiExport = ChangeTrackingPortingService.GetChangededTable<PIZTabOriginiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        // Stores the total number of changed origins before the rows are
                        // processed.
                        ChangeTrackingTotaleModificheEntita = datiExport.Count;
                        foreach (var item in datiExport)
                        {
                            // Each change row is keyed by its idOrigine column, passed as the
                            // single integer key.
                            ExecuteAction(tabellaDue, item, new DueKeyWrapper() { IntKeys = new int[] { item.idOrigine } });

                        }

                        return datiExport;
                    }
                case CloudPortingType.AllTables:
                    {
                        var service = new PIZTabOriginiPortingService(_optionManagerIdentifier);
                        // Takes the SQL for this table from the AllTables configuration entry
                        // whose TabellaDUE equals tabellaDue.
                        string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var dueKeyWrappers = service.GetAllId(query);

                        foreach (var id in dueKeyWrappers)
                        {
                            // Each id gets a synthetic change row with SYS_CHANGE_OPERATION U, the
                            // change-tracking code for an update.
                            ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                        }

                        break;
                    }
                default:
                    break;
            }

            return null;
        }

        /// <summary>  Esegue il porting di una singola origine
        /// </summary>
        /// <param name="dueKeyWrapper">Contenitore con l'id dell'origine da importare</param>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            int chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            // Unlike ExecutePorting, this passes a filter text instead of a porting type, so only
            // the requested origin is read; for key 7 the filter is idOrigine = 7.
            var result = ChangeTrackingPortingService.GetChangededTable<PIZTabOriginiChangeTracking>("PIZ_tabOrigini", $"idOrigine = {chiaveRaccordo}");
            if (result != null && result.Any())
            {
                // Only the first matching row is processed, and the caller's CloudPortingType is
                // copied into the new key wrapper passed to ExecuteAction.
                var item = result.FirstOrDefault();
                ExecuteAction("PIZ_tabOrigini", item, new DueKeyWrapper() 
                { 
                    IntKeys = new int[] { item.idOrigine } , 
                    CloudPortingType = dueKeyWrapper.CloudPortingType 
                });
            }
            // Returns true even when no row matched the key.
            return true;
        }
    }
}
