/*
 * Uploads mini-order rows from the local PIZ_tabMiniComande table to the cloud REST endpoint
 * /api/MiniComande, and keeps the local record of each row's cloud id up to date. ExecutePost and
 * ExecutePut call each other. A put with no stored cloud id turns into a post, and a post the
 * server rejects with "IndexUnique" adopts the returned id and continues as a put. ExecutePorting
 * feeds rows into ExecuteAction, either every id from a configured query or the pending
 * change-tracking entries. ExecuteImportRelatedEntity first imports the rows a mini-order
 * references, then the mini-order itself, then its detail rows.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.MiniComanda;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.RestServices.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
    /// <summary>
    /// Every Execute method reads the mini-order key (idComanda) from IntKeys[0] of the
    /// DueKeyWrapper it receives.
    /// </summary>
    public class PIZTabMiniComandePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built in the constructor from the same optionManagerIdentifier as the base class. It
        /// builds the DTOs from local rows and reads and writes the stored cloud ids.
        /// </summary>
        private readonly PIZTabMiniComandePortingService _pizTabMiniComandePortingService;

        public PIZTabMiniComandePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabMiniComandePortingService = new PIZTabMiniComandePortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Returns false only when the local row cannot be turned into an insert DTO. Every path
        /// that reaches the server returns true.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            MiniComandaDtoSave request = _pizTabMiniComandePortingService.FromDbToDtoInsert(dueKeyWrapper);
            if (request == null)
            {
                WriteDoubleLogInfo($"{FwkUserMessage.PortingModificaScartata} {string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "PIZ_tabMiniComande")}");
                // Stores -1 as the cloud id for the missing key instead of a real id.
                _pizTabMiniComandePortingService.AggiornaIdCloudDue(new DueKeyWrapper() { IntKeys = dueKeyWrapper.IntKeys, IdCloud = -1 });
                return false;
            }

            var r = new RestRequest("/api/MiniComande", Method.POST);
            r.RequestFormat = DataFormat.Json;
            // The timeout is in milliseconds, so 120000 is two minutes. The same value is used for
            // every request in this class.
            r.Timeout = 120000;
            r.JsonSerializer = Rest.NewtonsoftJsonSerializer.Default;
            r.AddJsonBody(request);
            // Unlike SendRequest, this returns the API envelope, so both result_code and data can
            // be inspected.
            var res = SendRequestForApiResponse<MiniComandaDto>(r, dueKeyWrapper);

            // On "IndexUnique" the response must carry the Id of the existing cloud record,
            // otherwise an FwkException is thrown. That Id is saved locally before ExecutePut
            // runs, so ExecutePut finds it and sends an update instead of posting again.
            if (res.result_code == "IndexUnique")
            {
                if (res == null || res.data == null || !res.data.Id.HasValue)
                    throw new Core.Exception.FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);

                dueKeyWrapper.IdCloud = res?.data?.Id;
                _pizTabMiniComandePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                ExecutePut(dueKeyWrapper);
                // Returns here without the refresh below, because ExecutePut performs its own
                // refresh.
                return true;
            }
            else
            {
                // For any other result, the cloud id is stored only when the response includes
                // one.
                if (res?.data?.Id != null)
                {
                    dueKeyWrapper.IdCloud = res?.data?.Id;
                    _pizTabMiniComandePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            if (dueKeyWrapper != null)
            {
                // The documents tied to this mini-order are refreshed after every successful send,
                // keyed by idComanda.
                _pizTabMiniComandePortingService.RefreshDocumentiPerMiniComanda(dueKeyWrapper.IntKeys[0]);
            }

            return true;
        }

        /// <summary>
        /// With no stored cloud id this delegates to ExecutePost, so a put on a row never uploaded
        /// becomes an insert.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _pizTabMiniComandePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
                return ExecutePost(dueKeyWrapper);

            var r = new RestRequest($"/api/MiniComande/{idCloud}", Method.GET);
            r.RequestFormat = DataFormat.Json;
            r.Timeout = 120000;
            r.JsonSerializer = Rest.NewtonsoftJsonSerializer.Default;
            // The current remote state is fetched first, because FromDbToDtoUpdate builds the
            // update from both the local row and this remote DTO.
            MiniComandaDto remoteEntityDto = SendRequest<MiniComandaDto>(r, dueKeyWrapper);
            MiniComandaDtoSave request = _pizTabMiniComandePortingService.FromDbToDtoUpdate(dueKeyWrapper, remoteEntityDto);
            if (request == null)
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "PIZ_tabMiniComande"));
                // Unlike ExecutePost, a missing local row here leaves the stored cloud id
                // untouched.
                return false;
            }

            r = new RestRequest("/api/MiniComande", Method.PUT);
            r.RequestFormat = DataFormat.Json;
            r.Timeout = 120000;
            r.JsonSerializer = Rest.NewtonsoftJsonSerializer.Default;
            // The cloud id travels as the "id" query parameter, not in the path as it does for the
            // GET above.
            r.AddParameter("id", idCloud, ParameterType.QueryString);
            r.AddJsonBody(request);
            SendRequest<MiniComandaDto>(r, dueKeyWrapper);

            if (dueKeyWrapper != null)
            {
                _pizTabMiniComandePortingService.RefreshDocumentiPerMiniComanda(dueKeyWrapper.IntKeys[0]);
            }

            return true;
        }
        /// <summary>
        /// The remote row is found by chiaveRaccordo, the service's format string with idComanda
        /// substituted, and not by cloud id. Nothing is changed locally after the request.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idComanda = dueKeyWrapper.IntKeys[0];
            var r = new RestRequest("/api/MiniComande", Method.DELETE);
            r.RequestFormat = DataFormat.Json;
            r.Timeout = 120000;
            r.JsonSerializer = Rest.NewtonsoftJsonSerializer.Default;
            r.AddParameter("chiaveRaccordo", string.Format(_pizTabMiniComandePortingService.ChiaveRaccordo, idComanda), ParameterType.QueryString);
            SendRequest(r, dueKeyWrapper);
        }

        /// <summary>
        /// Both change-tracking modes return the list of changes. AllTables and any other type
        /// return null.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.AllTables:
                    var pizTabMiniComandePortingService = new PIZTabMiniComandePortingService(_optionManagerIdentifier);
                    // The query comes from the first AllTables config entry whose TabellaDUE
                    // equals tabellaDue.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    foreach (var id in pizTabMiniComandePortingService.GetAllId(query))
                    {
                        // Every id is sent as an update ("U"), so it goes through ExecutePut,
                        // which posts when no cloud id exists yet.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
                case CloudPortingType.ChangeTracking:
                case CloudPortingType.ChangeTrackingDocumenti:
                    var res = ChangeTrackingPortingService.GetChangededTable<PIZTabMiniComandeChangeTracking>(tabellaDue, cloudPortingType);
                    // The change count is recorded before processing, so it covers every entry
                    // even if one of them fails.
                    ChangeTrackingTotaleModificheEntita = res.Count;
                    foreach (var task in res)
                    {
                        ExecuteAction(tabellaDue, task, new DueKeyWrapper() { IntKeys = new int[] { task.idComanda }, CloudPortingType = cloudPortingType });
                    }
                    return res;
            }
            return null;
        }

        /// <summary>
        /// Only the first change-tracking entry for this idComanda is processed. The method returns
        /// true even when there is none.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            int idComanda = dueKeyWrapper.IntKeys[0];
            // The filter is built by interpolating the int key, for example idComanda 42 gives
            // "idComanda = 42".
            var miniComande = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<PIZTabMiniComandeChangeTracking>("PIZ_tabMiniComande", $"idComanda = {idComanda}");

            if (miniComande != null && miniComande.Any())
            {
                var r = miniComande.FirstOrDefault();
                ExecuteAction("PIZ_tabMiniComande", r, new DueKeyWrapper() { IntKeys = new int[] { r.idComanda }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            return true;
        }

        /// <summary>
        /// Nella PorteTableConfig bisogna aggiungere un record ricerca che ritorna l'id del padre nel caso di documenti.
        /// In questo modo si richiamerà questo metodo che porterà i padri, per poi ritornare nell'ExecuteImportEntity reale
        /// </summary>
        public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
        {
            // Returns false before anything is sent when the local row does not exist.
            var dboDto = _pizTabMiniComandePortingService.GetRecordDue(dueKeyWrapper);
            if (dboDto == null)
            {
                return false;
            }
            // Each reference is imported only when it is neither null nor zero, so 0 counts as no
            // reference. Each referenced row uses its own rest service and the caller's
            // CloudPortingType, so parents exist in the cloud before the mini-order is sent.
            if (dboDto.IdCliente != null && dboDto.IdCliente != 0)
            {
                var service1 = new TabClientiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service1.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdCliente.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.IdSala != null && dboDto.IdSala != 0)
            {
                var service2 = new PIZTabSalePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service2.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdSala.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.IdTavolo != null && dboDto.IdTavolo != 0)
            {
                var service3 = new PIZTabTavoliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service3.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdTavolo.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.IdZona != null && dboDto.IdZona != 0)
            {
                var service4 = new TabZonePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service4.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdZona.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.IdTipologiaConsegna != null && dboDto.IdTipologiaConsegna != 0)
            {
                var service5 = new PIZTabTipologieConsegnaPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service5.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdTipologiaConsegna.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.IdPony != null && dboDto.IdPony != 0)
            {
                var service6 = new PIZTabPonyPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service6.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdPony.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.IdTesseraFidelity != null && dboDto.IdTesseraFidelity != 0)
            {
                var service7 = new TabFidelityTesserePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service7.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.IdTesseraFidelity.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            if (dboDto.OrigineComanda != null && dboDto.OrigineComanda != 0)
            {
                var service8 = new PIZTabOriginiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                service8.ExecuteImportEntity(new DueKeyWrapper() { IntKeys = new int[] { dboDto.OrigineComanda.Value }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }

            // Sends the mini-order itself after its references. The put becomes a post when no
            // cloud id is stored yet.
            ExecutePut(dueKeyWrapper);

            // The detail rows are sent last, because they depend on the parent mini-order.
            var listaIdMiniComandeDettaglio = _pizTabMiniComandePortingService.GetIdPIZTabMiniComandeDettaglioFromIdComanda(dueKeyWrapper);
            if (listaIdMiniComandeDettaglio != null && listaIdMiniComandeDettaglio.Any())
            {
                // The ids form a SQL IN list, for example 5, 7 and 9 give "id IN (5,7,9)".
                var id = string.Join(",", listaIdMiniComandeDettaglio);

                var miniComande = ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<PIZTabMiniComandeDettaglioChangeTracking>("PIZ_tabMiniComande_Dettaglio", $"id IN ({id})");
                if (miniComande != null && miniComande.Any())
                {
                    var service9 = new PIZTabMiniComandeDettaglioPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier);
                    foreach (var miniComanda in miniComande)
                    {
                        // Each detail row goes through the detail service's ExecuteAction under
                        // its own id, with the same CloudPortingType.
                        service9.ExecuteAction("PIZ_tabMiniComande_Dettaglio", miniComanda, new DueKeyWrapper() { IntKeys = new int[] { miniComanda.id }, CloudPortingType = dueKeyWrapper.CloudPortingType });
                    }
                }
            }

            // Returns true whenever the local row was found, whatever the outcome of the
            // individual imports.
            return true;
        }
    }
}
