/*
 * Copies users from the local tabUtenti table to the cloud resource /api/Utenti, using the integer
 * IDUtente in IntKeys[0] as the key. A user may carry a linked subject, which is stored under
 * /api/Soggetti/Clienti. Before a user is posted or updated, GestisciSoggetto finds or creates
 * that subject by name and writes its cloud id into the user's save DTO. The user body is
 * serialized only after that step, so the link is included. ExecutePorting and ExecuteImportEntity
 * choose keys from change tracking or from a configured query and pass them to the inherited
 * ExecuteAction.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Abilitazione.Utente;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti;
using Newtonsoft.Json;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabUtentiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Builds the combined user and subject DTOs from local rows and keeps track of each user's
        /// cloud id.
        /// </summary>
        private readonly TabUtentiPortingService _tabUtentiPortingService;
        private readonly TabClientiPortingService _tabClientiPortingService;

        public TabUtentiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(
            inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabUtentiPortingService = new TabUtentiPortingService(optionManagerIdentifier);
            _tabClientiPortingService = new TabClientiPortingService(optionManagerIdentifier);
        }
        public override dynamic ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeList = ChangeTrackingPortingService.GetChangededTable<TabUtentiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The change count is stored on the base class before processing, and each
                    // change is keyed by its IDUtente.
                    ChangeTrackingTotaleModificheEntita = changeList.Count;
                    foreach (var change in changeList)
                    {
                        ExecuteAction(tabellaDue, change, new DueKeyWrapper()
                        {
                            IntKeys = new [] { change.IDUtente }
                        });
                    }

                    return changeList;
                case CloudPortingType.AllTables:
                    var portingService = new TabUtentiPortingService(_optionManagerIdentifier);
                    // The query comes from the configured entry whose TabellaDUE matches; if none
                    // matches, GetAllId receives null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    foreach (var key in portingService.GetAllId(query))
                    {
                        // Each key is paired with a synthetic change record whose operation is
                        // "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking() {SYS_CHANGE_OPERATION = "U"}, key);
                    }
                    break;
            }

            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        { 
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The insert DTO holds both the user part (UtenteDtoSave) and the subject part
            // (SoggettoDtoSave).
            var dtoSavePorting = _tabUtentiPortingService.FromDbToDtoInsert(dueKeyWrapper); 
            // Passing null as the cloud user means no existing subject link is checked, so the
            // subject is always matched or created here.
            GestisciSoggetto(dueKeyWrapper, null, dtoSavePorting);
            var request = new RestRequest("/api/Utenti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // Only the user part goes in the body; its SoggettoId may have just been set by
            // GestisciSoggetto.
            request.AddJsonBody(dtoSavePorting.UtenteDtoSave);
            var responseContent = SendRequest<UtenteDto>(request, dueKeyWrapper);
            // The cloud id is stored only when the response holds a non-null Id; the method
            // returns true either way.
            if (responseContent is { Id: not null })
            {
                dueKeyWrapper.IdCloud = responseContent.Id.Value;
                _tabUtentiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Gathers the cloud user and its subject so that FromDbToDtoUpdate can merge local
            // values onto both.
            var dto = new UtenteDtoObject();
            var id = _tabUtentiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            // Unlike units of measure, there is no online search here; a user with no stored cloud
            // id is inserted.
            if (id == null)
            {
                return ExecutePost(dueKeyWrapper);
            }

            var request = new RestRequest($"/api/Utenti/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var dtoCloud = SendRequest<UtenteDto>(request, dueKeyWrapper);
            dto.UtenteDto = dtoCloud;
            //soggetto
            if (dtoCloud != null && dtoCloud.SoggettoId.HasValue)
            {
                //recupero soggetto cloud
                request = new RestRequest($"/api/Soggetti/Clienti/{dtoCloud.SoggettoId}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                var soggettoCloud = SendRequest<SoggettoDto>(request, dueKeyWrapper);
                dto.SoggettoDto = soggettoCloud;
            }
            var updateDto = _tabUtentiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dto);
            // When the cloud user already has a subject, GestisciSoggetto returns at once, so only
            // users with no link get a subject matched or created.
            GestisciSoggetto(dueKeyWrapper, dtoCloud, updateDto);
            request = new RestRequest($"/api/Utenti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("id", id, ParameterType.QueryString);
            // If updateDto is null, the body is null as well.
            request.AddJsonBody(updateDto?.UtenteDtoSave);
            SendRequest<UtenteDto>(request, dueKeyWrapper);
            return true;
        }

        private void GestisciSoggetto(DueKeyWrapper dueKeyWrapper, UtenteDto utenteDto, UtenteDtoSaveObject utenteDtoSave)
        {
            // Nothing to do when the cloud user is already linked to a subject or there is no save
            // DTO.
            if ((utenteDto != null && utenteDto.SoggettoId.HasValue) || utenteDtoSave == null)
            {
                return;
            }

            //Creo il soggetto
            if (utenteDtoSave.SoggettoDtoSave?.Nome != null)
            {
                //controllo se il soggetto esiste prima di crearlo (inserimento con predicato)
                var request = new RestRequest("/api/Soggetti/Clienti", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                // The filter matches user subjects by exact name, so the name ABC gives IsUtente
                // EqualTo ('true') And Nome EqualTo ('ABC'); the page size and page of 1 keep only
                // the first match.
                request.AddOrUpdateParameter("$filter",$"IsUtente EqualTo ('true') And Nome EqualTo ('{utenteDtoSave?.SoggettoDtoSave?.Nome}')", ParameterType.QueryString);
                request.AddOrUpdateParameter("$pagesize","1", ParameterType.QueryString);
                request.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
                var queryResultDto = SendRequestForQueryResult<SoggettoDto>(request);
                var soggettoCloud = queryResultDto?.Items?.FirstOrDefault();
                // No subject with that name exists, so one is created and its new id is copied
                // into the user DTO.
                if (soggettoCloud == null)
                {
                    request = new RestRequest("/api/Soggetti/Clienti", Method.POST)
                    {
                        RequestFormat = DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                    };
                    request.AddJsonBody(utenteDtoSave.SoggettoDtoSave);
                    var responseContentSoggetto = SendRequest<SoggettoDto>(request, dueKeyWrapper);
                    if (responseContentSoggetto != null && utenteDtoSave.UtenteDtoSave != null)
                    {
                        utenteDtoSave.UtenteDtoSave.SoggettoId = responseContentSoggetto.Id;
                    }

                    // Returns here so that the update branch below runs only for a subject that
                    // was found.
                    return;
                }

                // An existing subject with the same name is overwritten with the local data and
                // reused for this user.
                request = new RestRequest($"/api/Soggetti/Clienti/{soggettoCloud.Id}", Method.PUT)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                request.AddJsonBody(utenteDtoSave.SoggettoDtoSave);
                var responseContentSoggettoUpdate = SendRequest<SoggettoDto>(request, dueKeyWrapper);
                if (responseContentSoggettoUpdate != null && utenteDtoSave.UtenteDtoSave != null)
                {
                    utenteDtoSave.UtenteDtoSave.SoggettoId = responseContentSoggettoUpdate.Id;
                }
            }
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys must hold at least one value, because the first one is read directly.
            int keyValue = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest($"/api/Utenti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The numeric key fills the service's ChiaveRaccordo format string.
            request.AddParameter("chiaveRaccordo", string.Format(_tabUtentiPortingService.ChiaveRaccordo, keyValue), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var keyValue = dueKeyWrapper.IntKeys[0];
            // The filter uses the numeric key as it is, so 42 gives IDUtente = 42 with no quoting.
            var changeList = ChangeTrackingPortingService.GetChangededTable<TabUtentiChangeTracking>("tabUtenti", $"IDUtente = {keyValue}");
            if (changeList != null && changeList.Any())
            {
                // Only the first matching change is applied, and it keeps the caller's
                // CloudPortingType.
                var change = changeList.FirstOrDefault();
                ExecuteAction("tabUtenti", change, new DueKeyWrapper()
                {
                    IntKeys = new [] { change.IDUtente },
                    CloudPortingType = dueKeyWrapper.CloudPortingType,
                });
            }

            // Returns true even when no change was found.
            return true;
        }
    }
}
