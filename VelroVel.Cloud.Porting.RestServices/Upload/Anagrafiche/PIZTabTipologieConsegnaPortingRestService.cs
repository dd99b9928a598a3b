/*
 * Uploads rows of a local delivery-type table to a cloud REST endpoint and keeps each local row
 * linked to its cloud record. A porting service turns local rows into DTOs and stores or looks up
 * cloud ids, while this class builds the RestSharp requests and sends them through the base
 * class's SendRequest. ExecutePorting picks rows either from change tracking or from a configured
 * full-table query and passes each to the base ExecuteAction inside a key wrapper. An update falls
 * back to an insert when no cloud id can be found, either locally or online.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.TipologiaConsegna;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabTipologieConsegnaPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by every method for DTO conversion and
        /// cloud-id lookup and storage.
        /// </summary>
        private readonly PIZTabTipologieConsegnaPortingService _pizTabTipologieConsegnaPortingService;

        public PIZTabTipologieConsegnaPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _pizTabTipologieConsegnaPortingService = new PIZTabTipologieConsegnaPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inserts the row as a new cloud record and returns true whatever the response holds.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoDto = _pizTabTipologieConsegnaPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            // The 120000 ms timeout is two minutes, and the Newtonsoft serializer writes the body
            // as JSON.
            var request =
                new RestRequest("/api/TipologieConsegne", Method.POST)
                {
                    RequestFormat = DataFormat.Json, Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

            request.AddBody(dtoDto);

            var resultDto =
                    SendRequest<TipologiaConsegnaDto>(request, dueKeyWrapper);

            // When the response is null or has no Id, nothing is stored, so a later update has to
            // search online again using the link key.
            if (resultDto != null)
            {
                if (resultDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = resultDto.Id.Value;

                    _pizTabTipologieConsegnaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the cloud id in three steps: the locally stored id, then an online search by
        /// link key, and finally a plain insert when neither step finds one.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _pizTabTipologieConsegnaPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // ChiaveRaccordo is a format string whose {0} receives the first int key, so local
                // id 15 is formatted into the link key that is sent to the search.
                idCloud = RecuperaIdCloudOnline<TipologiaConsegnaDto>(dueKeyWrapper,
                    "TipologieConsegne",
                    string.Format(_pizTabTipologieConsegnaPortingService.ChiaveRaccordo ,dueKeyWrapper.IntKeys[0]));

                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }

                // Stores the link between the local row and the cloud record, the same way an
                // insert does.
                _pizTabTipologieConsegnaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // Reads the current cloud record first, so FromDbToDtoUpdate gets both the local row
            // and the cloud copy.
            var requestRecupero =
               new RestRequest($"/api/TipologieConsegne/{idCloud}", Method.GET)
               {
                   RequestFormat = DataFormat.Json, Timeout = 120000,
                   JsonSerializer = NewtonsoftJsonSerializer.Default
               };

            var resultCloudDto = SendRequest<TipologiaConsegnaDto>(requestRecupero, dueKeyWrapper);

            var dtoSave = _pizTabTipologieConsegnaPortingService?.FromDbToDtoUpdate(dueKeyWrapper, resultCloudDto);

            var request =
                new RestRequest("/api/TipologieConsegne", Method.PUT)
                {
                    RequestFormat = DataFormat.Json, Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

            // The cloud id travels in the query string, while the body carries the updated DTO.
            request.AddParameter("id", idCloud, ParameterType.QueryString);

            request.AddBody(dtoSave);

            SendRequest<TipologiaConsegnaDto>(request, dueKeyWrapper);

            return true;
        }

        /// <summary>
        /// Removes the cloud record by its link key, built from the local id, so no stored cloud id
        /// is needed.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idDue = dueKeyWrapper.IntKeys[0];

            var request =
                new RestRequest("/api/TipologieConsegne", Method.DELETE)
                {
                    RequestFormat = DataFormat.Json, Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

            request.AddParameter("chiaveRaccordo", string.Format(_pizTabTipologieConsegnaPortingService.ChiaveRaccordo, idDue),
                ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        /// <summary>
        /// In ChangeTracking mode, reads the changed rows, records their count in
        /// ChangeTrackingTotaleModificheEntita, sends each one keyed by its id and returns the
        /// list. In AllTables mode, it runs the query configured for the table and returns null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changedList = ChangeTrackingPortingService.GetChangededTable<PIZTabTipologieConsegnaChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = changedList.LongCount();
                    foreach (var changed in changedList)
                    {
                        ExecuteAction(tabellaDue, changed, new DueKeyWrapper
                        {
                            IntKeys = new int[] { changed.id }
                        });
                    }
                    return changedList;
                case CloudPortingType.AllTables:
                    var pizTabTipologieConsegnaPortingService = new PIZTabTipologieConsegnaPortingService(_optionManagerIdentifier);
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    IEnumerable<DueKeyWrapper> ids = pizTabTipologieConsegnaPortingService.GetAllId(query);
                    foreach (var id in ids)
                    {
                        // A synthetic change with operation "U" makes every row go through as an
                        // update, which becomes an insert when no cloud id exists.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, id);
                    }
                    break;
            }

            return null;
        }


        /// <summary>
        /// Imports a single row by reading its change record with the filter "id = {0}", so id 42
        /// becomes "id = 42". Only the first match is sent, the caller's CloudPortingType is
        /// carried over, and the method returns true even when nothing was found.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];
            var changedList = ChangeTrackingPortingService.GetChangededTable<PIZTabTipologieConsegnaChangeTracking>("PIZ_tabTipologieConsegna",
                                string.Format(@"id = {0}", id));
            if (changedList != null && changedList.Any())
            {
                var changed = changedList.FirstOrDefault();
                ExecuteAction("PIZ_tabTipologieConsegna", changed,
                    new DueKeyWrapper
                    {
                        IntKeys = new int[] { changed.id },
                        CloudPortingType = dueKeyWrapper.CloudPortingType
                    });
            }

            return true;
        }
    }
}
