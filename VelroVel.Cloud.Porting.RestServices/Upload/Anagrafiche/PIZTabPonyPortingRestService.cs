/*
 * Mirrors rows of the local PIZ_tabPony table to the cloud as customer subjects (Soggetti/Clienti)
 * plus a linked Fattorini record, using RestSharp requests sent through the base class's
 * SendRequest helpers. ExecutePorting and ExecuteImportEntity collect change-tracked or configured
 * rows and hand each one to ExecuteAction, with the row's idPony as its single integer key. An
 * update resolves the cloud subject id, porting the linked staff row first when needed, and falls
 * back to a create when no id exists. An update, or a create that gets an id back, then syncs the
 * Fattorini record for that subject. A PIZTabPonyPortingService instance maps between local rows
 * and DTOs.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Fattorino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabPonyPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Maps between the local row and the cloud DTOs, and reads and writes the stored cloud
        /// ids; every operation of this instance uses it.
        /// </summary>
        private readonly PIZTabPonyPortingService
            _pizTabPonyPortingService;

        /// <summary>
        /// ExecutePut uses this to port the staff row linked to a pony, so that the subject created
        /// for that row can be found.
        /// </summary>
        private readonly TabPersonalePortingRestService _tabPersonalePortingRestService;

        public PIZTabPonyPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            // Both helpers get the same option identifier as the base class, so all three read the
            // same configuration.
            _pizTabPonyPortingService = new PIZTabPonyPortingService(optionManagerIdentifier);
            _tabPersonalePortingRestService = new TabPersonalePortingRestService( inizializzazioneServiceInstance,
                optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The customer is always created as SoggettoType.PersonaFisica; the mapping fills the rest
            // from the local row.
            var soggettoCloud = _pizTabPonyPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper, new SoggettoPorting
            {
                
                SoggettoDto = new SoggettoDto
                {
                    SoggettoType = SoggettoType.PersonaFisica
                }
            });
            // Every request in this class uses JSON, the Newtonsoft serializer and a 120000 ms
            // (two-minute) timeout.
            var request = new RestRequest("/api/Soggetti/Clienti", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(soggettoCloud?.SoggettoDtoSave);

            var soggettoCloudResult = SendRequest<SoggettoDto>(request, dueKeyWrapper);
            if (soggettoCloudResult != null)
            {
                // If the response has no id, nothing is stored and no Fattorini record is written,
                // yet the method still returns true.
                if (soggettoCloudResult.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = soggettoCloudResult.Id
                        .Value;
                    // Persists the cloud id now held in dueKeyWrapper.IdCloud for the local row,
                    // before the Fattorini record is linked to that subject.
                    _pizTabPonyPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                    PortingFattorino(dueKeyWrapper, dueKeyWrapper.IdCloud);
                }
            }
            return true;
        }

        

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? id = null;
            // There are two candidate ids: the one stored for this row's key, and the subject of
            // the staff row linked to the pony.
            var idCloudSoggettoDb = _pizTabPonyPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            var idCloudSoggetto =
                _pizTabPonyPortingService?.GetIdSoggettoFromIdPersonalePony(dueKeyWrapper);
            var idPersonalePony = _pizTabPonyPortingService?.GetIdPersonaleFromPony(dueKeyWrapper);
            // A linked staff row with any id except -1 and no cloud subject yet is ported first. A
            // false result aborts the update, while true or a null helper continues, and the
            // subject id is read again afterwards.
            if (!idCloudSoggetto.HasValue && idPersonalePony.HasValue && idPersonalePony != -1)
            {
                if (_tabPersonalePortingRestService?.ExecutePut(new DueKeyWrapper { IntKeys = new[] { idPersonalePony.Value } }) == false)
                    return false;

                idCloudSoggetto =
                    _pizTabPonyPortingService?.GetIdSoggettoFromIdPersonalePony(dueKeyWrapper);
            }

            // With neither id, the row has never reached the cloud, so it is created instead.
            if (!idCloudSoggettoDb.HasValue && !idCloudSoggetto.HasValue)
                return ExecutePost(dueKeyWrapper);

            // If only the staff-linked id exists, it is used; if only the stored id exists, that
            // one is used; if both exist, the staff-linked id wins. Example: stored 10 and
            // staff-linked 25 give id 25.
            if (!idCloudSoggettoDb.HasValue && idCloudSoggetto.HasValue)
                id = idCloudSoggetto;
            else if (idCloudSoggettoDb.HasValue && !idCloudSoggetto.HasValue)
                id = idCloudSoggettoDb;
            else if (idCloudSoggettoDb.HasValue && idCloudSoggetto.HasValue)
                id = idCloudSoggetto; 

            // Fetches the current cloud subject so the mapping can lay local values over it
            // instead of sending a fresh DTO.
            var request = new RestRequest($"/api/Soggetti/Clienti/{id}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };

            var soggettoCloud = SendRequest<SoggettoDto>(request, dueKeyWrapper);
            var soggettoCloudSave =
                _pizTabPonyPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new SoggettoPorting
                {
                    SoggettoDto = soggettoCloud,
                });
            request = new RestRequest($"/api/Soggetti/Clienti/{id}", Method.PUT)
                { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };


            request.AddJsonBody(soggettoCloudSave.SoggettoDtoSave);


            SendRequest<SoggettoDto>(request, dueKeyWrapper);
            // The Fattorini record is synced under the same chosen id, whatever the PUT returned.
            PortingFattorino(dueKeyWrapper, id);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The first integer key is formatted into the ChiaveRaccordo pattern, and the cloud
            // deletes by that link key sent as a query string, not by a cloud id.
            var idCloudSoggetto = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/Soggetti/Clienti", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_pizTabPonyPortingService.ChiaveRaccordo, idCloudSoggetto), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }


        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Each changed row becomes a single-key wrapper on idPony that carries the
                    // porting type. The count is published in ChangeTrackingTotaleModificheEntita
                    // before the loop, and the list is returned to the caller.
                    var changeTrackingTable =
                        ChangeTrackingPortingService.GetChangededTable<PIZTabPonyChangeTracking>(tabellaDue,
                            cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = changeTrackingTable.Count;
                    foreach (var changeRecord in changeTrackingTable)
                    {
                        ExecuteAction(tabellaDue, changeRecord, new DueKeyWrapper
                        {
                            IntKeys = new[] { changeRecord.idPony },
                            CloudPortingType = cloudPortingType
                        });
                    }

                    return changeTrackingTable;
                case CloudPortingType.AllTables:
                    // A new mapping service runs the query configured for this table in
                    // TableConfig.AllTables_PortingTables.
                    var servizio =  new PIZTabPonyPortingService(_optionManagerIdentifier);
                    var table = _optionManagerIdentifier
                        ?.TableConfig
                        ?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var key in servizio.GetAllId(table))
                    {
                        // There is no real change record here, so each id is passed with a
                        // synthetic change whose operation is "U"; this branch returns null.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, key);

                    }

                    break;
            }

            return null;
        }

        private void PortingFattorino(DueKeyWrapper dueKeyWrapper, long? idCloudSoggetto)
        {
            // Without a subject id there is nothing to link the Fattorini record to.
            if (!idCloudSoggetto.HasValue)
                return;

            // Looks up at most one Fattorini record whose SoggettoId equals the subject, using
            // page 1 with a page size of 1. Whether an item comes back decides between update and
            // create.
            var request = new RestRequest("/api/Fattorini", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default };
            request.AddOrUpdateParameter("$filter", $"SoggettoId EqualTo ('{idCloudSoggetto}')", ParameterType.QueryString);
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            var fattorino =
                (SendRequestForQueryResult<FattorinoDto>(request))?.Items?.FirstOrDefault();

            if (fattorino != null)
            {
                var fattorinoCloud =
                    _pizTabPonyPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper, new SoggettoPorting
                    {
                        FattorinoDto = fattorino,
                    });
                // SoggettoId is set after the mapping, so the record points at the chosen subject
                // whatever the mapping filled in.
                fattorinoCloud.FattorinoDtoSave.SoggettoId = idCloudSoggetto.Value;
                request = new RestRequest($"/api/Fattorini/{fattorino.Id}", Method.PUT)
                    { RequestFormat = DataFormat.Json, Timeout = 120000 , JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default};
                request.AddJsonBody(fattorinoCloud.FattorinoDtoSave);
                SendRequest<FattorinoDto>(request, dueKeyWrapper);
            }
            else
            {
                // With no existing record, the mapping gets null instead of a SoggettoPorting and
                // builds the save DTO from the local row alone. The result is posted as a new
                // record.
                var fattorinoCloud =
                    _pizTabPonyPortingService
                        .FromDbToDtoUpdateAlternative(dueKeyWrapper, null);
                fattorinoCloud.FattorinoDtoSave.SoggettoId = idCloudSoggetto.Value;
                request = new RestRequest("/api/Fattorini", Method.POST)
                    { RequestFormat = DataFormat.Json, Timeout = 120000 , JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default};
                request.AddJsonBody(fattorinoCloud.FattorinoDtoSave);
                SendRequest<FattorinoDto>(request, dueKeyWrapper);
            }
        }


        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            // Reads the change tracking again for just this idPony, using a filter expression, and
            // replays the first change found with the caller's porting type. If no change is found
            // nothing is sent, and true is returned either way.
            var idPony = dueKeyWrapper.IntKeys[0];
            var changeTrackingTable =
                ChangeTrackingPortingService.GetChangededTable<PIZTabPonyChangeTracking>("PIZ_tabPony", $"idPony = {idPony}");
            if (changeTrackingTable != null && changeTrackingTable.Any())
            {
                var changeTracking = changeTrackingTable.FirstOrDefault();
                ExecuteAction("PIZ_tabPony", changeTracking, new DueKeyWrapper
                {
                    IntKeys = new[] { changeTracking.idPony },
                    CloudPortingType = dueKeyWrapper.CloudPortingType
                });
            }

            return true;
        }
    }
}
