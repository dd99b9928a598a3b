/*
 * Uploads bill-of-materials rows from a local table to a REST API that keeps them as a header
 * resource (/api/DistinteBase) and a detail resource (/api/DistinteBaseDettagli). ExecutePorting
 * picks rows either from change tracking or from a configured query and hands each key to the
 * inherited ExecuteAction. Insert first makes sure a header exists for the row's parent article
 * and then posts the detail. Update falls back to insert when no cloud id is stored. Delete
 * removes the detail and then removes the header once no detail refers to it. The DueKeyWrapper is
 * shared and changed along the way, through its keys, cloud ids and IsStealthMode.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio;
using VelroVel.Cloud.Core.Exception;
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

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Porting of tabGestioneDistinteBase: each local row becomes one detail under a header tied to
    /// its parent article, with local lookups and id write-backs done by the porting service.
    /// </summary>
    public class TabGestioneDistinteBasePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once in the constructor and used by post, put, delete and the header helper; the
        /// AllTables branch builds its own separate instance.
        /// </summary>
        private readonly TabGestioneDistinteBasePortingService _tabGestioneDistinteBasePortingService;


        public TabGestioneDistinteBasePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {

            _tabGestioneDistinteBasePortingService = new TabGestioneDistinteBasePortingService(optionManagerIdentifier);

        }

        /// <summary>
        /// Returns the changed entities for ChangeTracking, and null for AllTables or any other
        /// porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changedEntities =
                        ChangeTrackingPortingService.GetChangededTable<
                            TabGestioneDistinteBaseChangeTracking>(tabellaDue,
                            cloudPortingType);
                    // The total is recorded before any row is processed, so it counts every change
                    // even if a later action fails.
                    ChangeTrackingTotaleModificheEntita = changedEntities.Count;

                    foreach (var anaCausaliCommercialiChangeTracking in changedEntities)
                    {
                        // Each change is keyed by its single int Id, and the change record itself
                        // goes along to ExecuteAction.
                        var dueKeyWrapper = new DueKeyWrapper
                        {
                            IntKeys = new[] { anaCausaliCommercialiChangeTracking.Id }
                        };

                        ExecuteAction(tabellaDue, anaCausaliCommercialiChangeTracking, dueKeyWrapper);
                    }

                    return changedEntities;
                case CloudPortingType.AllTables:
                    var tabGestioneDistinteBasePortingService =
                        new TabGestioneDistinteBasePortingService(_optionManagerIdentifier);

                    // If any link in the config chain is null, or no entry matches tabellaDue, a
                    // null query is passed on to GetAllId.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x =>
                        x.TabellaDUE == tabellaDue)?.Query;

                    var ids = tabGestioneDistinteBasePortingService.GetAllId(query);
                    foreach (var id in ids)
                    {
                        // Every id gets a synthetic change record with SYS_CHANGE_OPERATION "U",
                        // so a full export goes through the same action as an update.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }

            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            // Reading single records is not supported for this table; any call throws.
            throw new NotSupportedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds both the header and the detail save DTOs from the local row.
            var distintaBaseDtoSaves = _tabGestioneDistinteBasePortingService?.FromDbToDtoInsertData(dueKeyWrapper);


            // True only when the row had no parent article and was skipped after logging; post
            // then reports success without sending a detail. Otherwise the header now exists and
            // its id is set on the detail DTO.
            if (GestisciDistintaBaseTestata(dueKeyWrapper, distintaBaseDtoSaves))
                return true;

            var request = new RestRequest("/api/DistinteBaseDettagli", Method.POST)
            {    
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The detail body already carries the DistintaBaseId set by the header step.
            request.AddJsonBody(distintaBaseDtoSaves?.DistintaBaseDettaglioDtoSave);

            var distintaBaseDettaglioDto = SendRequest<DistintaBaseDettaglioDto>(request, dueKeyWrapper);

            if (distintaBaseDettaglioDto != null)
            {
                // The cloud id is written back only when the response carries an Id; the method
                // still returns true if it does not.
                if (distintaBaseDettaglioDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = distintaBaseDettaglioDto.Id.Value;
                    _tabGestioneDistinteBasePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }



        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // No stored detail cloud id means the row was never uploaded, so the update becomes an
            // insert.
            var idCloudDettaglioDistintaBase =
                _tabGestioneDistinteBasePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloudDettaglioDistintaBase.HasValue)
                return ExecutePost(dueKeyWrapper);

            var idCloudDistintaBase =
                _tabGestioneDistinteBasePortingService.GetIdCloudDistintaBaseFromChiaveTabellaDue(dueKeyWrapper);

            // A known detail id with no header id cannot be updated, so a FwkException is thrown;
            // its message quotes IntKeys[0].
            if (!idCloudDistintaBase.HasValue)
                throw new FwkException("ErroreGenerico",
                    $"IdCloudDistintaBase non trovato per la tabella tabGestioneDistinteBase con IdCloud: {dueKeyWrapper.IntKeys[0]}. ");

            // The current header and detail are read from the API so that FromDbToDtoUpdateData
            // can merge local data onto them.
            var request = new RestRequest($"/api/DistinteBase/{idCloudDistintaBase}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var distintaBaseDtoGet = SendRequest<DistintaBaseDto>(request, dueKeyWrapper);

            request = new RestRequest($"/api/DistinteBaseDettagli/{idCloudDettaglioDistintaBase}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var distintaBaseDettaglioDtoGet = SendRequest<DistintaBaseDettaglioDto>(request, dueKeyWrapper);

            var distintaBaseDtoSaves = _tabGestioneDistinteBasePortingService.FromDbToDtoUpdateData(dueKeyWrapper,
                new DistintaBaseDtos
                {
                    DistintaBaseDto = distintaBaseDtoGet,
                    DistintaBaseDettaglioDto = distintaBaseDettaglioDtoGet
                });

            //Aggiornamento della distinta base
            request = new RestRequest("/api/DistinteBase", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The header id goes in the query string; the Id of the returned header then feeds
            // both the detail DTO and IdCloudSecond, and a response without an Id throws at
            // .Value.
            request.AddParameter("id", idCloudDistintaBase, ParameterType.QueryString);
            request.AddBody(distintaBaseDtoSaves.DistintaBaseDtoSave);
            var distintaBaseDto = SendRequest<DistintaBaseDto>(request, dueKeyWrapper);


            distintaBaseDtoSaves.DistintaBaseDettaglioDtoSave.DistintaBaseId = distintaBaseDto.Id.Value;
            dueKeyWrapper.IdCloudSecond = distintaBaseDto.Id.Value;

            request = new RestRequest("/api/DistinteBaseDettagli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The detail is sent after the header so it carries the header id from the previous
            // response; the reply is not used.
            request.AddParameter("id", idCloudDettaglioDistintaBase, ParameterType.QueryString);
            request.AddBody(distintaBaseDtoSaves.DistintaBaseDettaglioDtoSave);
            SendRequest<DistintaBaseDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // The local key is run through string.Format with the service's ChiaveRaccordo format
            // to build the link key the API filters on.
            var chiaveRaccordo = dueKeyWrapper.IntKeys[0];

            var request = new RestRequest("/api/DistinteBaseDettagli", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // A one-item page is enough to find the detail and learn its header id; this has to
            // run before the delete, or the record would be gone.
            request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
            request.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_tabGestioneDistinteBasePortingService.ChiaveRaccordo, chiaveRaccordo)}')", ParameterType.QueryString);

            var distintaBaseDtoGet = SendRequestForQueryResult<DistintaBaseDettaglioDto>(request, dueKeyWrapper).Items.FirstOrDefault();

            request = new RestRequest("/api/DistinteBaseDettagli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The delete is sent even when the lookup found nothing.
            request.AddParameter("chiaveRaccordo", string.Format(_tabGestioneDistinteBasePortingService.ChiaveRaccordo, chiaveRaccordo), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);

            // Without a looked-up detail there is no header id, so the header check is skipped.
            if (distintaBaseDtoGet != null)
            {
                request = new RestRequest("/api/DistinteBaseDettagli", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // Only existence matters here, so a page size of 1 tells whether any other detail
                // still uses the same header.
                request.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                request.AddOrUpdateParameter("$filter", $"DistintaBaseId EqualTo ('{distintaBaseDtoGet.DistintaBaseId}')", ParameterType.QueryString);

                var hasRecord = SendRequestForQueryResult<DistintaBaseDettaglioDto>(request, dueKeyWrapper).Items.Any();

                // A header shared by several details stays until its last detail is deleted.
                if (!hasRecord)
                {
                    request = new RestRequest($"/api/DistinteBase/{distintaBaseDtoGet.DistintaBaseId}", Method.DELETE)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = NewtonsoftJsonSerializer.Default
                    };

                    SendRequest(request, dueKeyWrapper);
                }
            }
        }


        //METODI PRIVATI
        private bool GestisciDistintaBaseTestata(DueKeyWrapper dueKeyWrapper,
            DistintaBaseDtoSaves distintaBaseDtoSaves)
        {
            // The parent article id decides which header the detail belongs to.
            var idArticoloPartenzaDb = _tabGestioneDistinteBasePortingService.GetIdArticoloPadreFromChiaveTabellaDue(dueKeyWrapper);

            if (!idArticoloPartenzaDb.HasValue)
            {
                WriteDoubleLogInfo("ATTENZIONE: Record scartato per mancanza di idArticoloPadre in tabGestioneDistinteBase del DUE.");
                // Returning true makes ExecutePost stop for this row and report success.
                return true; // Questo comando permette di far terminare la riga corrente
            }

            // The wrapper's keys grow to the original key plus the parent article id, e.g. [7]
            // with parent 15 becomes [7, 15]; the lookup below and every later use of this wrapper
            // see both keys.
            dueKeyWrapper.IntKeys = new[] { dueKeyWrapper.IntKeys[0], idArticoloPartenzaDb.Value };

            // Looking the header up by parent article lets all details with the same parent share
            // one header.
            var idCloudDistintaBaseDb =
                 _tabGestioneDistinteBasePortingService.GetIdCloudDistintaBaseFromIdArticoloPadre(
                     dueKeyWrapper);

            //se non è presente la distinta base la creo
            if (!idCloudDistintaBaseDb.HasValue)
            {
                var request = new RestRequest("/api/DistinteBase", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddJsonBody(distintaBaseDtoSaves.DistintaBaseDtoSave);

                var distintaBaseDto = SendRequest<DistintaBaseDto>(request, dueKeyWrapper);

                // A created header with no Id cannot be linked to its detail, so a FwkException is
                // thrown.
                if (!distintaBaseDto.Id.HasValue)
                    throw new FwkException("ErroreGenerico",
                        "Non sono riuscito ad inserire la testata DistintaBase.");

                // The new header id goes into the detail DTO and IdCloudSecond, and IsStealthMode
                // is set before AggiornaIdCloudSecondDue writes it back locally.
                distintaBaseDtoSaves.DistintaBaseDettaglioDtoSave.DistintaBaseId = distintaBaseDto.Id.Value;

                dueKeyWrapper.IdCloudSecond = distintaBaseDto.Id.Value;
                dueKeyWrapper.IsStealthMode = true;

                _tabGestioneDistinteBasePortingService.AggiornaIdCloudSecondDue(dueKeyWrapper);
            }
            else
            {
                var request = new RestRequest($"/api/DistinteBase/{idCloudDistintaBaseDb}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                // The existing header is mapped to a save DTO and only ProdottoId is replaced with
                // the local value, so every other field keeps its cloud value when it is put back.
                var distintaBaseDtoSaveGet =
                    AutoMapper.Mapper.Map<DistintaBaseDto, DistintaBaseDtoSave>(
                        SendRequest<DistintaBaseDto>(request, dueKeyWrapper));
                distintaBaseDtoSaveGet.ProdottoId = distintaBaseDtoSaves.DistintaBaseDtoSave.ProdottoId;

                request = new RestRequest("/api/DistinteBase", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = NewtonsoftJsonSerializer.Default
                };

                request.AddParameter("id", idCloudDistintaBaseDb, ParameterType.QueryString);
                request.AddBody(distintaBaseDtoSaveGet);

                var distintaBaseDto = SendRequest<DistintaBaseDto>(request, dueKeyWrapper);

                // The header is linked the same way as in the create branch, using the id from the
                // PUT response.
                distintaBaseDtoSaves.DistintaBaseDettaglioDtoSave.DistintaBaseId = distintaBaseDto.Id.Value;

                dueKeyWrapper.IdCloudSecond = distintaBaseDto.Id.Value;
                dueKeyWrapper.IsStealthMode = true;

                _tabGestioneDistinteBasePortingService.AggiornaIdCloudSecondDue(dueKeyWrapper);
            }

            // False tells ExecutePost to go on and upload the detail.
            return false;
        }
    }
}
