/*
 * Pushes customer records from the local DuE database to the cloud REST API, one customer key at a
 * time, with the local customer id held in IntKeys[0]. ExecutePorting picks the keys, either from
 * change-tracking rows or from a configured query over the whole table, and hands each one to
 * ExecuteAction; insert, update and delete are the Execute* overrides. Insert and update both save
 * the subject first, then reconcile its agent link through PortingAgente and its address through a
 * lookup on the link key, so the later calls depend on the cloud id from the subject call.
 * TabClientiPortingService maps local rows to DTOs and stores the cloud id against the local key.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoLegame;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Every request built here uses JSON with the Newtonsoft serializer and a 120000 ms (two
    /// minute) timeout.
    /// </summary>
    public class TabClientiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Mapper and key store created once in the constructor and shared by the insert, update
        /// and delete paths; the AllTables pass builds its own instance instead.
        /// </summary>
        private readonly TabClientiPortingService _clientePortingService;

        public TabClientiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _clientePortingService = new TabClientiPortingService(optionManagerIdentifier);

        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps the local row for the key into the save objects and runs the whole insert chain;
        /// returns true whatever the HTTP calls yield, since InserisciCliente reports nothing back.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var soggetto = _clientePortingService?.FromDbToDtoInsertSoggetto(dueKeyWrapper);
            InserisciCliente(dueKeyWrapper, soggetto);

            return true;
        }

        /// <summary>
        /// Resolves the cloud id in two steps: first the locally stored mapping, then an online
        /// search by the link key built from ChiaveRaccordo and IntKeys[0]. Only when both find
        /// nothing does the update turn into an insert; when the online search finds an id,
        /// AggiornaIdCloudDue is called so the mapping is stored locally.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _clientePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                idCloud = RecuperaIdCloudOnline<SoggettoDto>(dueKeyWrapper, "Soggetti/Clienti", string.Format(_clientePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                //Se recupero Id non trovo nulla effettuo insert
                if (idCloud == null)
                {
                    return this.ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _clientePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            //Recupero oggetto backend
            var request = new RestRequest($"/api/Soggetti/Clienti/{idCloud}", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            // The current cloud subject is fetched and handed to the mapper, so
            // FromDbToDtoUpdateSoggetto builds the save objects on top of the backend state rather
            // than from local data alone.
            var soggettoBackend = SendRequest<SoggettoDto>(request, dueKeyWrapper);

            //Mappo i dati con quelli di DuE
            var soggetto = _clientePortingService?.FromDbToDtoUpdateSoggetto(dueKeyWrapper, new SoggettoDtoObject { SoggettoDto = soggettoBackend });

            //Eseguo l'aggiornamento del record
            AggiornaCliente(dueKeyWrapper, idCloud, soggetto);

            return true;
        }

        /// <summary>
        /// Both deletions select records through a chiaveRaccordo query parameter rather than a
        /// cloud id, so no stored mapping is read here. For IntKeys[0] = 42 the customer call
        /// carries chiaveRaccordo=tabClienti.IdCLiente:42.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idCliente = dueKeyWrapper.IntKeys[0];
            //Per il cancellamento devo eliminare prima l'indirizzo e poi il cliente
            var request = new RestRequest("/api/SoggettiIndirizzi", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddParameter("chiaveRaccordo", string.Format(_clientePortingService.ChiaveRaccordo, idCliente), ParameterType.QueryString);
            this.SendRequest(request, dueKeyWrapper);

            var request1 = new RestRequest("/api/Soggetti/Clienti", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request1.AddParameter("chiaveRaccordo", string.Format("tabClienti.IdCLiente:{0}", idCliente), ParameterType.QueryString);
            this.SendRequest(request1, dueKeyWrapper);
        }

        /// <summary>
        /// Returns the change-tracking list in ChangeTracking mode and null for AllTables or any
        /// other mode.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                //Eseggo il porting con strategia basata su ChangeTracking
                //Recupero lista dati change trackking tabClienti
                case CloudPortingType.ChangeTracking:
                    var dataChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabClientiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is recorded before the loop, so it counts rows fetched, not rows
                    // that were ported.
                    this.ChangeTrackingTotaleModificheEntita = dataChangeTracking.Count;
                    foreach(var changeTrackking in dataChangeTracking)
                        ExecuteAction(tabellaDue, changeTrackking, new DueKeyWrapper { IntKeys = new int[] { changeTrackking.IdCliente } });

                    return dataChangeTracking;

                //Eseggo il porting di tutti i dati.
                //Recupero i codici da tabella
                case CloudPortingType.AllTables:
                    // Built from the base options rather than taken from the field.
                    var tabClientiPortingService = new TabClientiPortingService(base._optionManagerIdentifier);
                    // The query text comes from the AllTables_PortingTables entry whose TabellaDUE
                    // equals tabellaDue; GetAllId turns its result into key wrappers.
                    var chiaveTabellaDue = this._optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    // Every key is passed with a synthetic change record whose
                    // SYS_CHANGE_OPERATION is "U", so the full-table pass hands each customer to
                    // ExecuteAction as a change of that operation.
                    foreach(var chiaviTabellaDue in tabClientiPortingService.GetAllId(chiaveTabellaDue))
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, chiaviTabellaDue);
                    break;
            }

            return null;
        }

        /// <summary>
        /// Inserts the subject and, only if the cloud returns an id, stores the mapping, points the
        /// address at the new subject and reconciles the agent link. The address step runs either
        /// way: an address already found by link key is updated, otherwise the mapped one is
        /// posted.
        /// </summary>
        private void InserisciCliente(DueKeyWrapper dueKeyWrapper, SoggettoDtoSaveObject soggettoDtoSaveObject)
        {
            //Inserimento soggetto in Cloud
            var request = new RestRequest("/api/Soggetti/Clienti", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(soggettoDtoSaveObject.SoggettoDtoSave);
            var result = SendRequest<SoggettoDto>(request, dueKeyWrapper);

            if (result != null && result.Id != null)
            {
                // The id goes into the wrapper before AggiornaIdCloudDue, which receives only the
                // wrapper.
                dueKeyWrapper.IdCloud = result.Id.Value;
                _clientePortingService.AggiornaIdCloudDue(dueKeyWrapper);

                //Associa l'idCLoud al soggetto indirizzo
                soggettoDtoSaveObject.SoggettoIndirizzoDtoSave.SoggettoId = result.Id.Value;
                // Creates the agent link of the new customer from the mapped local data.
                PortingAgente(dueKeyWrapper, dueKeyWrapper.IdCloud, soggettoDtoSaveObject.SoggettoLegameDtoSave?.SoggettoCollegatoId);
            }

            //Restituisce il soggetto indirizzo presente su Cloud (chiede tramite chiave raccordo)
            var request1 = new RestRequest("/api/SoggettiIndirizzi", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            // For IntKeys[0] = 42 the filter reads ChiaveRaccordo EqualTo
            // ('tabClienti.IdCLiente:42'); the first matching item decides between creating and
            // updating the address.
            request1.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('tabClienti.IdCLiente:{dueKeyWrapper.IntKeys[0]}')", ParameterType.QueryString);
            var soggettoIndirizzoRisultato = SendRequestForQueryResult<SoggettoIndirizzoDto>(request1, dueKeyWrapper);

            //Crea l'indirizzo se non esiste
            if (soggettoIndirizzoRisultato?.Items?.FirstOrDefault()?.Id is null)
            {
                var request2 = new RestRequest("/api/SoggettiIndirizzi", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                request2.AddJsonBody(soggettoDtoSaveObject.SoggettoIndirizzoDtoSave);
                SendRequest<SoggettoIndirizzoDto>(request2, dueKeyWrapper);
            }
            else
            {  
                //Tramite la mia chiave rigenero la struttura dato (per permettere il corretto mapping dei dati)
                soggettoDtoSaveObject = _clientePortingService?.FromDbToDtoInsertSoggetto(dueKeyWrapper, new SoggettoDtoObject { SoggettoIndirizzoDto = soggettoIndirizzoRisultato.Items.FirstOrDefault() });

                //Esegue aggiornamento
                var request3 = new RestRequest("/api/SoggettiIndirizzi", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                // The PUT names the address by an id query parameter and sends the body rebuilt
                // from the existing cloud address, which replaced the save object passed in.
                request3.AddParameter("id", soggettoIndirizzoRisultato?.Items?.FirstOrDefault()?.Id, ParameterType.QueryString);
                request3.AddJsonBody(soggettoDtoSaveObject.SoggettoIndirizzoDtoSave);
                SendRequest<SoggettoIndirizzoDto>(request3, dueKeyWrapper);
            }
        }

        /// <summary>
        /// Same chain as the insert for an existing subject: PUT the subject, then the agent link,
        /// then the address. A null response ends the method before the link and address steps.
        /// </summary>
        private void AggiornaCliente(DueKeyWrapper dueKeyWrapper, long? idCloud, SoggettoDtoSaveObject soggettoDtoSaveObject)
        {
            //Invio della richiesta di aggiornamento su PUT da backend
            var request = new RestRequest($"/api/Soggetti/Clienti/{idCloud}", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddJsonBody(soggettoDtoSaveObject.SoggettoDtoSave);
            var result = SendRequest<SoggettoDto>(request, dueKeyWrapper);

            if (result is null)
                return;

            //Recupero idCLoudAgente
            PortingAgente(dueKeyWrapper, idCloud, soggettoDtoSaveObject.SoggettoLegameDtoSave?.SoggettoCollegatoId);

            //Restituisce il soggetto indirizzo presente su Cloud (chiede tramite chiave raccordo)
            var request1 = new RestRequest("/api/SoggettiIndirizzi", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            // Same link key filter as the insert path, so both paths find the same address for a
            // given customer.
            request1.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('tabClienti.IdCLiente:{dueKeyWrapper.IntKeys[0]}')", ParameterType.QueryString);
            var soggettoIndirizzoRisultato = SendRequestForQueryResult<SoggettoIndirizzoDto>(request1, dueKeyWrapper);


            //Crea l'indirizzo se non esiste
            if (soggettoIndirizzoRisultato?.Items?.FirstOrDefault()?.Id is null)
            {
                var request2 = new RestRequest("/api/SoggettiIndirizzi", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                // The address is tied to the id from the PUT response rather than the idCloud
                // argument.
                soggettoDtoSaveObject.SoggettoIndirizzoDtoSave.SoggettoId = result.Id;
                request2.AddJsonBody(soggettoDtoSaveObject.SoggettoIndirizzoDtoSave);
                SendRequest<SoggettoIndirizzoDto>(request2, dueKeyWrapper);
            }
            else
            {   
                //Tramite la mia chiave rigenero la struttura dato (per permettere il corretto mapping dei dati)
                soggettoDtoSaveObject = _clientePortingService?.FromDbToDtoInsertSoggetto(dueKeyWrapper, new SoggettoDtoObject { SoggettoIndirizzoDto = soggettoIndirizzoRisultato.Items.FirstOrDefault() });
                var soggettoIndirizzoRisult = soggettoIndirizzoRisultato?.Items?.FirstOrDefault();

                // After the save object is rebuilt from the found address, its SoggettoId is set
                // from the PUT response before it is sent.
                if (soggettoIndirizzoRisult?.Id != null)
                {
                    //Esegue aggiornamento
                    var request3 = new RestRequest("/api/SoggettiIndirizzi", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                    soggettoDtoSaveObject.SoggettoIndirizzoDtoSave.SoggettoId = result.Id;
                    request3.AddParameter("id", soggettoIndirizzoRisult?.Id, ParameterType.QueryString);
                    request3.AddJsonBody(soggettoDtoSaveObject.SoggettoIndirizzoDtoSave);
                    SendRequest<SoggettoIndirizzoDto>(request3, dueKeyWrapper);
                }
                
            }
        }

        /// <summary>
        /// Brings a cloud customer's agent links in line with the mapped agent. It reads the
        /// customer's links whose linked subject is an agent, then deletes them all when no agent
        /// is mapped, or else updates one link or creates one. Example: with links to agents 7 and
        /// 9, a new agent 9 updates the link to 9, a new agent 5 rewrites the link to 7 so it
        /// points to 5, and with no links a new one is posted.
        /// </summary>
        private void PortingAgente(DueKeyWrapper dueKeyWrapper, long? idCloudSoggettoCliente, long? idCloudSoggettoAgente)
        {
            //Se non ho associato un cliente non eseguo il porting
            if (idCloudSoggettoCliente == null) return;

            var request = new RestRequest("/api/SoggettiLegami", Method.GET) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
            request.AddOrUpdateParameter("$filter", $"SoggettoId EqualTo ('{idCloudSoggettoCliente}') And " +
                                        $"SoggettoCollegato.IsAgente EqualTo ('true') ", ParameterType.QueryString);
            // Only page 1 with 100 items is read, so deletion and matching see at most 100 links.
            request.AddOrUpdateParameter("$pagesize", "100", ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

            // This query is sent without the key wrapper, unlike the other calls in this class.
            var result = this.SendRequestForQueryResult<SoggettoLegameDto>(request);

            List<SoggettoLegameDto> items = result?.Items?.ToList();
            //Se il soggetto agente è null devo eliminare tutti i soggetti legame presenti
            if (idCloudSoggettoAgente == null)
            {
                // A null or empty result leaves nothing to delete.
                if(items != null && items.Any())
                {
                    foreach(var item in items)
                    {
                        var requestDelete = new RestRequest($"/api/SoggettiLegami/{item?.Id}", Method.DELETE) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                        this.SendRequest(requestDelete, dueKeyWrapper);
                    }                   
                }
            }
            else
            {   //Se il soggetto collegato non è presente lo inserisco, mentre se è presente effettuo solo un update
                // A link to the same agent is preferred; otherwise an existing link to a different
                // agent is updated, and a new one is posted only when no link exists.
                var legameEsistente = items?.FirstOrDefault(x => x.SoggettoCollegatoId == idCloudSoggettoAgente) ?? items?.FirstOrDefault();
                // POST and PUT send the same body with both ids; only the URL and verb differ.
                if(legameEsistente is null)
                {
                    //Se non trovo eseguo la post
                    request = new RestRequest($"/api/SoggettiLegami", Method.POST) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                    request.AddJsonBody(new SoggettoLegameDtoSave()
                    {
                        SoggettoCollegatoId = idCloudSoggettoAgente.Value,
                        SoggettoId = idCloudSoggettoCliente.Value
                    });
                    this.SendRequest<SoggettoLegameDto>(request, dueKeyWrapper);
                }
                else
                {
                    //Eseguo update
                    request = new RestRequest($"/api/SoggettiLegami/{legameEsistente.Id}", Method.PUT) { RequestFormat = DataFormat.Json, Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default };
                    request.AddJsonBody(new SoggettoLegameDtoSave()
                    {
                        SoggettoCollegatoId = idCloudSoggettoAgente.Value,
                        SoggettoId = idCloudSoggettoCliente.Value
                    });
                    this.SendRequest<SoggettoLegameDto>(request, dueKeyWrapper);
                }
            }
        }

        /// <summary>
        /// Ports one customer on demand: reads its change-tracking rows by IdCliente and passes
        /// only the first row to ExecuteAction. Returns true even when no row is found.
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var idCliente = dueKeyWrapper.IntKeys[0];

            //Recupero i dati collegati alla chiave
            var changeTracking = ChangeTrackingPortingService.GetChangededTable<TabClientiChangeTracking>("tabClienti", $"IdCliente = {idCliente}");

            //Eseguo il porting
            if (changeTracking != null && changeTracking.Any())
            {
                var firstElement = changeTracking.FirstOrDefault();
                // A new wrapper is built from the row's IdCliente, carrying over only the caller's
                // CloudPortingType.
                ExecuteAction("tabClienti", firstElement, new DueKeyWrapper { IntKeys = new int[1] { firstElement.IdCliente }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            //Se non abbiamo dati non ci interessa più di tanto e restituisco 'troppo facile'
            return true;
        }
    }
}
