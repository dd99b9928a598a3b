/*
 * Pushes records identified by integer keys from a local table to the /api/SherlockDettagli REST
 * endpoint. ExecutePorting gathers the keys, either from change-tracking rows or from a configured
 * query over the whole table, and passes each one to ExecuteAction. The per-record methods do the
 * HTTP work and call each other: an update with no stored cloud id becomes an insert, and an
 * insert the server reports as a duplicate key becomes an update. Any Id the server returns is
 * written back locally through the field service, and ExecutePut looks it up from there later.
 */
using VelroVel.Cloud.Core.Dto.Sherlock.SherlockDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabModificheComandaRestService : PortingUploadRestService
    {
        /// <summary>
        /// Used by the per-record methods to build DTOs, look up cloud ids and write them back; the
        /// AllTables branch of ExecutePorting builds its own instance instead.
        /// </summary>
        private readonly PIZTabModificheComandaService _pizTabModificheComandaService;

        public PIZTabModificheComandaRestService(Init.InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabModificheComandaService = new PIZTabModificheComandaService(optionManagerIdentifier);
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
                        var datiExport = ChangeTrackingPortingService.GetChangededTable<PIZTabModificheComandaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                        // Stores the total number of changed rows for this entity before any of
                        // them is processed.
                        ChangeTrackingTotaleModificheEntita = datiExport.Count;
                        foreach (var item in datiExport)
                        {
                            // Each change row is keyed by its id column, passed as the single
                            // integer key.
                            ExecuteAction(tabellaDue, item, new DueKeyWrapper() { IntKeys = new int[] { item.id } });
                        }

                        return datiExport;
                    }
                case CloudPortingType.AllTables:
                    {
                        var service = new PIZTabModificheComandaService(_optionManagerIdentifier);
                        // Takes the SQL for this table from the AllTables configuration entry
                        // whose TabellaDUE equals tabellaDue.
                        string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var dueKeyWrappers = service.GetAllId(query);

                        foreach (var id in dueKeyWrappers)
                        {
                            // This mode has no change rows, so each id gets a synthetic one with
                            // SYS_CHANGE_OPERATION U, the change-tracking code for an update.
                            ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                        }

                        break;
                    }
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Inserts one record remotely; every path that does not throw returns true, including a
        /// skipped record.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            SherlockDettaglioDtoSave dataToSend = _pizTabModificheComandaService.FromDbToDtoInsert(dueKeyWrapper);
            // A null DTO means the service declined to send this record, so it is logged as a
            // discarded change and still reported as handled.
            if (dataToSend == null)
            {
                WriteDoubleLogInfo($"{Core.FwkUserMessage.PortingModificaScartata} ");
                return true;
            }

            // RestSharp timeouts are in milliseconds, so 120000 allows two minutes per request.
            var request = new RestRequest("/api/SherlockDettagli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(dataToSend);

            var resultData = SendRequestForApiResponse<SherlockDettaglioDto>(request, dueKeyWrapper);
            // IndexUnique means the server already holds a record with the same unique key, and
            // its Id is expected in data; without that Id the duplicate cannot be linked and a
            // FwkException is raised.
            if (resultData?.result_code == "IndexUnique")
            {
                if (resultData == null || resultData.data?.Id == null)
                {
                    throw new Core.Exception.FwkException("IdRecordDuplicatoNonPresente", Core.FwkUserMessage.IdRecordDuplicatoNonPresente);
                }
                // The existing remote Id is saved locally before ExecutePut runs, because
                // ExecutePut first reads the cloud id with GetIdCloudFromChiaveTabellaDue and
                // sends a POST when it finds none.
                dueKeyWrapper.IdCloud = resultData?.data?.Id;
                _pizTabModificheComandaService?.AggiornaIdCloudDue(dueKeyWrapper);
                ExecutePut(dueKeyWrapper);
                return true;
            }

            if (resultData != null)
            {
                // On a normal insert, a returned Id becomes the record's cloud id; with no Id
                // nothing is written back.
                if (resultData?.data?.Id != null)
                {
                    dueKeyWrapper.IdCloud = resultData?.data?.Id;
                    _pizTabModificheComandaService.AggiornaIdCloudDue(dueKeyWrapper);


                }
                return true;
            }

            return true;


        }

        /// <summary>
        /// Updates one record remotely: reads the current server copy, builds the update DTO from
        /// it and the local row, then sends a PUT.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _pizTabModificheComandaService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // No cloud id stored for this key, so the record is inserted instead.
            if (idCloud == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var request = new RestRequest(string.Format("/api/SherlockDettagli/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };

            var result = SendRequest<SherlockDettaglioDto>(request, dueKeyWrapper);
            // FromDbToDtoUpdate receives both the key and the fetched server copy; a null result
            // skips the record with a log line, as in ExecutePost.
            var dataToSend = _pizTabModificheComandaService.FromDbToDtoUpdate(dueKeyWrapper, result);
            if (dataToSend == null)
            {
                WriteDoubleLogInfo( Core.FwkUserMessage.PortingModificaScartata + " ");
                return true;
            }

            request = new RestRequest("/api/SherlockDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            // The cloud id is sent as the id query parameter, not in the path.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(dataToSend);

            result = SendRequest<SherlockDettaglioDto>(request, dueKeyWrapper);




            return true;
        }

        /// <summary>
        /// Deletes by linking key rather than by cloud id, so no cloud id lookup takes place here.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; an empty IntKeys array throws here.
            int chiaveRaccordo = dueKeyWrapper.IntKeys[0];


            var request = new RestRequest("/api/SherlockDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = (ISerializer)NewtonsoftJsonSerializer.Default
            };
            // The key is inserted into the service's ChiaveRaccordo format string; for key 42 its
            // {0} placeholder becomes 42.
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabModificheComandaService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
