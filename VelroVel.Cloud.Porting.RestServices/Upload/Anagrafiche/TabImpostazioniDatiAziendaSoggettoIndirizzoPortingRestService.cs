/*
 * Writes company address settings from a local settings table to the address record of the cloud
 * company set as AziendaIngressoId. Both ExecutePost and ExecutePut fetch that company from
 * /api/Aziende and use its soggetto id to find or attach the address. ExecutePut accepts only the
 * five address descriptions. It resolves the address id locally or by querying the soggetto's
 * first address, falls back to ExecutePost when none exists, then reads, merges and updates it.
 * Cloud ids returned by the API are stored through AggiornaIdCloudDue. Only change-tracking
 * porting is handled.
 */
using VelroVel.Cloud.Core.Dto.Abilitazione.Azienda;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System.Linq;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabImpostazioniDatiAziendaSoggettoIndirizzoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created in the constructor. Maps setting rows to address DTOs, supplies the link-key
        /// format and stores or looks up cloud ids.
        /// </summary>
        private readonly TabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService;
        public TabImpostazioniDatiAziendaSoggettoIndirizzoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService = new TabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dto = _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService?
                .FromDbToDtoInsert(dueKeyWrapper);

            // A null mapping is the only discard here that returns false. The discards below for a
            // missing company or soggetto return true.
            if (dto == null)
            {
                WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA.");
                return false;
            }

            // The target company is fixed by configuration, not taken from the row being ported.
            var request = new RestRequest($"/api/Aziende/{_optionManagerIdentifier.Config.VelroVelCloud.Configuration.AziendaIngressoId}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var azienda = SendRequest<AziendaDto>(request, dueKeyWrapper); //recuperiamo la prima azienda dalla configurazione

            if (azienda == null)
            {
                WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA, azienda non trovata.");
                return true;
            }

            var soggettoId = azienda?.SoggettoDto?.Id;

            if(soggettoId == null)
            {
                WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA, nessuno soggetto associato all'azienda.");
                return true;
            }

            // The soggetto id must be set before posting, because the mapped DTO cannot know the
            // cloud company.
            dto.SoggettoId = soggettoId;

            var requestDest = new RestRequest($"/api/SoggettiIndirizzi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            requestDest.AddJsonBody(dto);

            var dtoResult = SendRequest<SoggettoIndirizzoDto>(requestDest, dueKeyWrapper); //solo per recuperare l'idCloud e fare le deserializzazioni di errore

            if (dtoResult != null)
            {
                if (dtoResult.Id != null)
                {
                    // The new address id is saved against this setting's key, so the next
                    // ExecutePut finds it without querying the API.
                    dueKeyWrapper.IdCloud = dtoResult.Id.Value;
                    _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The description is read from TabImpostazioniDue by matching idImpostazione to
            // IntKeys[0]. When no entry matches it is null, fails every comparison below, and the
            // row is skipped.
            var descrizione = _optionManagerIdentifier.TabImpostazioniDue.Where(x => x.idImpostazione == dueKeyWrapper.IntKeys[0]).Select(x => x.descrizione).FirstOrDefault();

            // Only the five address fields are ported. For example, a setting described as
            // "Telefono" returns false here before any request is made.
            if(descrizione != "Indirizzo" && 
                descrizione != "CAP" &&
                descrizione != "Citta" &&
                descrizione != "Provincia" &&
                descrizione != "Nazione")
            {
                return false;
            }

            var idApi = _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idApi == null)
            {
                // This repeats ExecutePost's company lookup to find the soggetto whose address is
                // updated.
                var requestAzienda = new RestRequest($"/api/Aziende/{_optionManagerIdentifier.Config.VelroVelCloud.Configuration.AziendaIngressoId}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };

                var azienda = SendRequest<AziendaDto>(requestAzienda, dueKeyWrapper); //recuperiamo la prima azienda dalla configurazione

                if (azienda == null)
                {
                    WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA, azienda non trovata.");
                    return true;
                }

                var soggettoId = azienda?.SoggettoDto?.Id;

                if (soggettoId == null)
                {
                    WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA, nessuno soggetto associato all'azienda.");
                    return true;
                }

                // This request uses a 320000 ms timeout, against 120000 ms on the others.
                var requestIndirizzo = new RestRequest($"/api/SoggettiIndirizzi", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 320000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };

                // The filter, with page size 1 and page 1, returns at most one address of the
                // soggetto. If it has several, only the first one the API returns is updated.
                requestIndirizzo.AddOrUpdateParameter("$filter", $"SoggettoId EqualTo ('{soggettoId}')", ParameterType.QueryString);
                requestIndirizzo.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
                requestIndirizzo.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);

                var indirizzo = SendRequestForQueryResult<SoggettoIndirizzoDto>(requestIndirizzo, dueKeyWrapper); 

                var indirizzoDto = indirizzo?.Items?.FirstOrDefault();

                // With no existing address, ExecutePost creates it and repeats the company lookup
                // on its own.
                if(indirizzoDto == null)
                    return ExecutePost(dueKeyWrapper); //inseriamo la configurazione

                idApi = indirizzoDto?.Id;
            }

            // The current address is read so FromDbToDtoUpdate can change only the field this
            // setting covers on top of it.
            var request2 = new RestRequest($"/api/SoggettiIndirizzi/{idApi}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            var dtoImpostazione = SendRequest<SoggettoIndirizzoDto>(request2, dueKeyWrapper);

            var dto = _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, dtoImpostazione);

            var request = new RestRequest($"/api/SoggettiIndirizzi/{idApi}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(dto);
            var dtoApp = SendRequest<SoggettoIndirizzoDto>(request, dueKeyWrapper);


            // Unlike the cash-machine update, the PUT response is used to store the cloud id. This
            // also links addresses found by the query above.
            if (dtoApp != null)
            {
                if (dtoApp.Id != null)
                {
                    dueKeyWrapper.IdCloud = dtoApp.Id.Value;
                    _tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] holds the setting's idImpostazione, not a cloud id. It is the single
            // value formatted into ChiaveRaccordo.
            var idApi = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/SoggettiIndirizzi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddParameter("chiaveRaccordo", string.Format(_tabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService?.ChiaveRaccordo, idApi), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

        public override dynamic ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Rows come only from change tracking. Each one carries an idImpostazione that
                    // becomes the wrapper's only key.
                    var listaModifiche1 = ChangeTrackingPortingService.GetChangededTable<TabImpostazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = listaModifiche1.Count;

                    foreach (var riga in listaModifiche1)
                    {
                        ExecuteAction(tabellaDue, riga, new DueKeyWrapper
                        {
                            IntKeys = new int[1] { riga.idImpostazione }
                        });
                    }
                    return listaModifiche1;
            }
            // Porting types other than ChangeTracking do nothing and return null.
            return null;
        }
    }
}
