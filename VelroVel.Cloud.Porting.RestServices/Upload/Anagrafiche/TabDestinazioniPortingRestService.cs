/*
 * Uploads destination records from a local table to a cloud REST API, creating, updating or
 * deleting them one key at a time. ExecutePorting collects keys either from change-tracking rows
 * or from a configured query of all ids, and passes each one to the inherited ExecuteAction;
 * ExecutePost, ExecutePut and ExecuteDelete are the overrides that act on a single key. Before a
 * destination is posted or put, PortingSoggettoFiglio makes sure its parent client and subject
 * address exist in the cloud. It writes the ids it learns into the save DTO and back into the
 * local table. The shared DueKeyWrapper holds the local key in IntKeys[0], and its IdCloud is
 * overwritten with each cloud id returned during one call.
 */
using RestSharp;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Destinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Keeps one local-table service for the whole instance; all mapping, key formatting and id
    /// write-backs go through it.
    /// </summary>
    public class TabDestinazioniPortingRestService : PortingUploadRestService
    {
        public TabDestinazioniPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier
        ) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Built once from the same option identifier passed to the base class.
            _tabDestinazioniPortingService = new TabDestinazioniPortingService(optionManagerIdentifier);
        }

        private readonly TabDestinazioniPortingService _tabDestinazioniPortingService;

        public override object ExecutePorting(
            string tabellaDue, 
            CloudPortingType cloudPortingType
        )
        {
            // Any porting type other than the two handled here skips the switch and returns null.
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabDestinazioniChangeTracking> tabDestinazioniChangeTrackingList = 
                        ChangeTrackingPortingService
                        .GetChangededTable<TabDestinazioniChangeTracking>(
                            tabellaDue, CloudPortingType.ChangeTracking);
                    // Stores the number of changed rows in the inherited counter before any action
                    // runs.
                    ChangeTrackingTotaleModificheEntita = tabDestinazioniChangeTrackingList.Count;
                    foreach (var tabDestinazioniChangeTracking in tabDestinazioniChangeTrackingList)
                    {
                        // Each change-tracking row becomes a wrapper whose only key is
                        // idDestinazione, so every override below reads the local id from
                        // IntKeys[0].
                        ExecuteAction(
                            tabellaDue, 
                            tabDestinazioniChangeTracking, 
                            new DueKeyWrapper { IntKeys = new int[] { tabDestinazioniChangeTracking.idDestinazione } });
                    }
                    // Only the change-tracking path returns the rows it processed; the full-table
                    // path ends with null.
                    return tabDestinazioniChangeTrackingList;
                case CloudPortingType.AllTables:
                    // A second service instance is built here rather than reusing the field; both
                    // come from the same option identifier.
                    TabDestinazioniPortingService tabDestinazioniPortingService = new TabDestinazioniPortingService(_optionManagerIdentifier);                    
                    // The id query is the one configured for the row whose TabellaDUE equals
                    // tabellaDue; if the configuration, its table list or a match is missing,
                    // GetAllId receives null.
                    foreach (DueKeyWrapper dueKeyWrapper in tabDestinazioniPortingService.GetAllId(
                        _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query))
                    {
                        // A full-table run labels every id as an update ("U"), so each record goes
                        // through the update path, which falls back to a POST when the cloud has
                        // no match.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                    }
                    break;
            }
            return null;
        }

        public override bool ExecutePost(
            DueKeyWrapper dueKeyWrapper
        )
        {
            // Maps the local row into the insert DTOs for destination, subject and subject
            // address.
            SoggettoIndirizzoPortingSave soggettoIndirizzoPortingSave = 
                _tabDestinazioniPortingService.FromDbToDtoInsertAlternative(dueKeyWrapper, null);
            // With no destination DTO or a SoggettoId of 0, the change is logged as discarded and
            // false is returned before any request is sent.
            if (soggettoIndirizzoPortingSave.DestinazioneDtoSave == null ||
                (soggettoIndirizzoPortingSave.DestinazioneDtoSave != null &&
                soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoId == 0))
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata
                    + " soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoId = 0");
                return false;
            }
            // Parent client and address are created or updated first, which also fills
            // DestinazioneDtoSave.SoggettoIndirizzoId before the destination is posted.
            PortingSoggettoFiglio(dueKeyWrapper, soggettoIndirizzoPortingSave);
            RestRequest restRequest = new RestRequest($"/api/Destinazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, // 120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequest.AddJsonBody(soggettoIndirizzoPortingSave.DestinazioneDtoSave);
            DestinazioneDto destinazioneDto = SendRequest<DestinazioneDto>(restRequest, dueKeyWrapper);
            if (destinazioneDto != null)
            {
                // A returned id is copied into the wrapper and saved locally; a null response or a
                // missing id still ends with true.
                if (destinazioneDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = destinazioneDto.Id.Value;
                    _tabDestinazioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(
            DueKeyWrapper dueKeyWrapper
        )
        {
            long? idCloud = _tabDestinazioniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // The cloud id is looked up online on "Destinazioni" using ChiaveRaccordo formatted
            // with the local key; with key 42 the {0} placeholder becomes 42.
            idCloud = RecuperaIdCloudOnline<DestinazioneDto>(
                dueKeyWrapper,
                "Destinazioni",
                string.Format(_tabDestinazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
            // When the cloud has no record for this key, the update becomes an insert through
            // ExecutePost.
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }
            // The wrapper is written back locally before any update request is sent.
            _tabDestinazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            RestRequest restRequestPostOGet = new RestRequest($"/api/Destinazioni/{ idCloud }", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, // 120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The current cloud record is fetched so the update mapping starts from the server's
            // state.
            DestinazioneDto destinazioneDto = SendRequest<DestinazioneDto>(restRequestPostOGet, dueKeyWrapper); 
            SoggettoIndirizzoPortingSave soggettoIndirizzoPortingSave = 
                _tabDestinazioniPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper, 
                new SoggettoIndirizzoPorting
                {
                    DestinazioneDto = destinazioneDto,
                });
            // Same discard rule as the insert path: no destination DTO or SoggettoId 0 logs and
            // returns false.
            if (soggettoIndirizzoPortingSave.DestinazioneDtoSave == null || 
                (soggettoIndirizzoPortingSave.DestinazioneDtoSave != null &&
                soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoId == 0))
            {
                WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata 
                    + " soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoId = 0");
                return false;
            }
            PortingSoggettoFiglio(dueKeyWrapper, soggettoIndirizzoPortingSave);

            restRequestPostOGet = new RestRequest($"/api/Destinazioni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, // 120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The PUT puts the id in the query string and not in the path, unlike the GET above.
            restRequestPostOGet.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequestPostOGet.AddJsonBody(soggettoIndirizzoPortingSave.DestinazioneDtoSave);
            // The PUT response is not inspected; the method returns true whatever comes back.
            SendRequest<DestinazioneDto>(restRequestPostOGet, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(
            DueKeyWrapper dueKeyWrapper
        )
        {
            // Deletion is sent to the subject-address endpoint, not to Destinazioni, and the
            // record is picked by chiaveRaccordo built from the local key; the response is not
            // checked.
            int idBK = dueKeyWrapper.IntKeys[0];
            RestRequest restRequestPostOGet = new RestRequest("/api/SoggettiIndirizzi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, // 120 secondi
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequestPostOGet.AddParameter("chiaveRaccordo",
                string.Format(_tabDestinazioniPortingService.ChiaveRaccordo, idBK),
                ParameterType.QueryString);
            SendRequest(restRequestPostOGet, dueKeyWrapper);
        }

        /// <summary>
        /// Runs in two parallel stages, first the client and then its address: look up the cloud id
        /// online, then GET, remap and PUT if an id is known, otherwise POST and store the new id.
        /// The address stage must run second so the destination DTO receives the address id.
        /// </summary>
        private void PortingSoggettoFiglio(
            DueKeyWrapper dueKeyWrapper,
            SoggettoIndirizzoPortingSave soggettoIndirizzoPortingSave
        )
        {
            // Uses the same chiave raccordo as the destination lookup, queried on
            // "Soggetti/Clienti".
            long? IdCloud = RecuperaIdCloudOnline<DestinazioneDto>(
                dueKeyWrapper,
                "Soggetti/Clienti",
                string.Format(_tabDestinazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
            if (IdCloud.HasValue)
            {
                // An id found online replaces whatever SoggettoId the local mapping produced.
                soggettoIndirizzoPortingSave.SoggettoIndirizzoDtoSave.SoggettoId = IdCloud;
            }
            // A null SoggettoId means the client is unknown in the cloud and is created in the
            // else branch.
            if (soggettoIndirizzoPortingSave.SoggettoIndirizzoDtoSave.SoggettoId != null)
            {
                RestRequest restRequestGet = new RestRequest($"/api/Soggetti/Clienti/{soggettoIndirizzoPortingSave.SoggettoIndirizzoDtoSave.SoggettoId}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000, // 120 secondi
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto.SoggettoDto soggetto = SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto.SoggettoDto>(restRequestGet, dueKeyWrapper);
                // The update mapping starts from the fetched client, and only the resulting
                // SoggettoDtoSave is sent in the PUT.
                SoggettoIndirizzoPortingSave soggettoIndirizzoPortingSaveUpdate = _tabDestinazioniPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                    new SoggettoIndirizzoPorting
                    {
                        SoggettoDto = soggetto,
                    });
                restRequestGet = new RestRequest($"/api/Soggetti/Clienti/{soggettoIndirizzoPortingSave.SoggettoIndirizzoDtoSave.SoggettoId}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000, // 120 secondi
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                restRequestGet.AddJsonBody(soggettoIndirizzoPortingSaveUpdate.SoggettoDtoSave);
                SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto.SoggettoDto>(restRequestGet, dueKeyWrapper);
            }
            else
            {
                // The new client is posted from the insert mapping made by the caller.
                RestRequest restRequestPost = new RestRequest($"/api/Soggetti/Clienti", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000, // 120 secondi
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                restRequestPost.AddJsonBody(soggettoIndirizzoPortingSave.SoggettoDtoSave);
                VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto.SoggettoDto soggettoDto = SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto.SoggettoDto>(restRequestPost, dueKeyWrapper);
                if (soggettoDto != null)
                {
                    if (soggettoDto.Id.HasValue)
                    {
                        // The wrapper's IdCloud now holds the client id; the address stage and
                        // ExecutePost may overwrite it later, so it is saved locally right away.
                        dueKeyWrapper.IdCloud = soggettoDto.Id.Value;
                        soggettoIndirizzoPortingSave.SoggettoIndirizzoDtoSave.SoggettoId = dueKeyWrapper.IdCloud;
                        _tabDestinazioniPortingService.AggiornaIdCloudSoggettoRagioneSocialeDue(dueKeyWrapper);
                    }
                }
            }
            IdCloud = RecuperaIdCloudOnline<DestinazioneDto>(
                dueKeyWrapper,
                "SoggettiIndirizzi",
                string.Format(_tabDestinazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
            // An address id found online replaces the mapped SoggettoIndirizzoId.
            if (IdCloud.HasValue)
            {
                soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoIndirizzoId = IdCloud.Value;
            }
            // For the address, 0 marks "not in the cloud yet", whereas the client stage uses null
            // as the marker.
            if (soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoIndirizzoId != 0)
            {
                RestRequest restRequestGet = new RestRequest($"/api/SoggettiIndirizzi/{soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoIndirizzoId}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000, // 120 secondi
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                SoggettoIndirizzoDto soggettoIndirizzo = SendRequest<SoggettoIndirizzoDto>(restRequestGet, dueKeyWrapper);
                // The update mapping starts from the fetched address, and only
                // SoggettoIndirizzoDtoSave is sent.
                SoggettoIndirizzoPortingSave soggettoIndirizzoPortingSaveUpdate = _tabDestinazioniPortingService.FromDbToDtoUpdateAlternative(dueKeyWrapper,
                    new SoggettoIndirizzoPorting
                    {
                        SoggettoIndirizzoDto = soggettoIndirizzo,
                    });
                restRequestGet = new RestRequest($"/api/SoggettiIndirizzi/{soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoIndirizzoId}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000, // 120 secondi
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                restRequestGet.AddJsonBody(soggettoIndirizzoPortingSaveUpdate.SoggettoIndirizzoDtoSave);
                SendRequest<SoggettoIndirizzoDto>(restRequestGet, dueKeyWrapper);
            }
            else
            {
                RestRequest restRequestPost = new RestRequest($"/api/SoggettiIndirizzi", Method.POST)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000, // 120 secondi
                    JsonSerializer = NewtonsoftJsonSerializer.Default,
                };
                // The new address is posted from the insert mapping, carrying the client id set in
                // the first stage.
                restRequestPost.AddJsonBody(soggettoIndirizzoPortingSave.SoggettoIndirizzoDtoSave);
                SoggettoIndirizzoDto soggettoIndirizzoDto = SendRequest<SoggettoIndirizzoDto>(restRequestPost, dueKeyWrapper);
                if (soggettoIndirizzoDto != null)
                {
                    if (soggettoIndirizzoDto.Id.HasValue)
                    {
                        dueKeyWrapper.IdCloud = soggettoIndirizzoDto.Id.Value;
                        // The new address id goes into the destination DTO so the following
                        // destination POST or PUT points to it.
                        soggettoIndirizzoPortingSave.DestinazioneDtoSave.SoggettoIndirizzoId = dueKeyWrapper.IdCloud.Value;                        
                        _tabDestinazioniPortingService.AggiornaIdCloudSoggettoIndirizzoRagioneSocialeDue(dueKeyWrapper);
                    }
                }
            }
        }

        /// <summary>
        /// Ports a single destination on demand by reading its change-tracking rows, filtered by
        /// idDestinazione, from "tabDestinazioni".
        /// </summary>
        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            int idBk = dueKeyWrapper.IntKeys[0];
            List<TabDestinazioniChangeTracking> tabDestinazioniChangeTrackings = 
                ChangeTrackingPortingService.GetChangededTable<TabDestinazioniChangeTracking>("tabDestinazioni", $"idDestinazione = {idBk}");
            // With no rows found nothing is sent, yet the method still returns true.
            if (tabDestinazioniChangeTrackings != null && tabDestinazioniChangeTrackings.Any())
            {
                // Only the first matching row is used, even if several are returned.
                TabDestinazioniChangeTracking tabDestinazioniChangeTracking = tabDestinazioniChangeTrackings.FirstOrDefault();
                ExecuteAction(
                    "tabDestinazioni",
                    tabDestinazioniChangeTracking,
                    new DueKeyWrapper { IntKeys = new int[] { tabDestinazioniChangeTracking.idDestinazione }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            return true;
        }
    }
}
