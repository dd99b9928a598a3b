/*
 * Pushes changes to settings rows into the cloud subject ("Soggetto") of the entry company over
 * REST. ExecutePorting reads the change-tracking rows for the table and passes each one to the
 * inherited ExecuteAction, with a wrapper whose only int key is idImpostazione. ExecutePut acts
 * only on eight company-data settings. It finds the cloud subject id, either stored locally or
 * taken from the configured entry company, then reads the subject, merges the setting into it
 * through the porting service and sends it back. Whenever a response carries an id, that id is
 * written back through AggiornaIdCloudDue.
 */
using VelroVel.Cloud.Core.Dto.Abilitazione.Azienda;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabImpostazioniDatiAziendaSoggettoPortingRestService : PortingUploadRestService
    {
        #region Services
        /// <summary>
        /// Built in the constructor from the same optionManagerIdentifier; it supplies the DTO
        /// conversions, the local cloud-id lookup, the ChiaveRaccordo key pattern and the
        /// write-back of cloud ids.
        /// </summary>
        private readonly TabImpostazioniDatiAziendaSoggettoPortingService _tabImpostazioniDatiAziendaSoggettoPortingService;
        #endregion

        #region Constructor
        public TabImpostazioniDatiAziendaSoggettoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabImpostazioniDatiAziendaSoggettoPortingService = new TabImpostazioniDatiAziendaSoggettoPortingService(optionManagerIdentifier);
        }
        #endregion

        #region Rest action
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The second argument is passed as default; a null DTO means nothing could be built
            // for this key, so the row is logged as discarded and false is returned.
            SoggettoDtoSave soggettoDtoSave = _tabImpostazioniDatiAziendaSoggettoPortingService?.FromDbToDtoInsert(dueKeyWrapper, default);

            if (soggettoDtoSave == null)
            {
                WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA.");
                return false;
            }

            // Every request in this class uses JSON through the Newtonsoft serializer with a
            // 120000 ms (two-minute) timeout.
            RestRequest request = new RestRequest("/api/Soggetti/Clienti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(soggettoDtoSave);

            var soggettoDto = SendRequest<SoggettoDto>(request, dueKeyWrapper);

            if (soggettoDto != null)
            {
                // Only a response that carries an id updates the wrapper's IdCloud and persists
                // it; a null response or a missing id still returns true.
                if (soggettoDto.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = soggettoDto.Id.Value;
                    _tabImpostazioniDatiAziendaSoggettoPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] holds the idImpostazione that ExecutePorting put in the wrapper.
            int idImpostazione = dueKeyWrapper.IntKeys[0];

            // The description comes from the in-memory TabImpostazioniDue list; an unknown id
            // yields null, which matches none of the eight names and so returns false.
            var descrizione = _optionManagerIdentifier.TabImpostazioniDue.Where(x => x.idImpostazione == idImpostazione).Select(x => x.descrizione).FirstOrDefault();
            // Considero solo le impostazioni che valorizzano la parte anagrafica azienda soggetto
            if (descrizione != "RagioneSociale" &&
                descrizione != "PartitaIva" &&
                descrizione != "CodiceFiscale" &&
                descrizione != "Telefono" &&
                descrizione != "Fax" &&
                descrizione != "Email" &&
                descrizione != "EmailPEC" &&
                descrizione != "SitoInternet")
            {
                return false;
            }

            // Null when no cloud id is stored for this key; then the subject is taken from the
            // entry company instead.
            var idCloud = _tabImpostazioniDatiAziendaSoggettoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloud == null)
            {
                // Fallback: fetch the company configured as AziendaIngressoId and use the Id of
                // its SoggettoDto as the subject to update.
                RestRequest requestAzienda = new RestRequest($"/api/Aziende/{_optionManagerIdentifier.Config.VelroVelCloud.Configuration.AziendaIngressoId}", Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
                };
                var aziendaDto = SendRequest<AziendaDto>(requestAzienda, dueKeyWrapper);

                if (aziendaDto == null)
                {
                    WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA, azienda non trovata.");
                    // A missing company is logged as discarded but still returns true, unlike
                    // ExecutePost, which returns false when it discards.
                    return true;
                }
                else
                {
                    idCloud = aziendaDto?.SoggettoDto?.Id;
                    if (idCloud == null)
                    {
                        WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA, nessuno soggetto associato all'azienda.");
                        return true;
                    }
                }
            }

            // get soggetto
            RestRequest requestSoggetto = new RestRequest($"/api/Soggetti/Clienti/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };

            // Whatever SendRequest returns, including null, is handed to FromDbToDtoUpdate as the
            // base the setting is merged into.
            var soggettoDto = SendRequest<SoggettoDto>(requestSoggetto, dueKeyWrapper);

            // update soggetto
            var soggettoToUpdate = _tabImpostazioniDatiAziendaSoggettoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, soggettoDto);

            // The id goes in the URL path here, whereas the login-user service sends it as a query
            // parameter.
            RestRequest requestUpdate = new RestRequest($"/api/Soggetti/Clienti/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            requestUpdate.AddJsonBody(soggettoToUpdate);

            var soggettoDtoResult = SendRequest<SoggettoDto>(requestUpdate, dueKeyWrapper);

            if (soggettoDtoResult != null)
            {
                if (soggettoDtoResult.Id.HasValue)
                {
                    // Same write-back as ExecutePost: IdCloud becomes the id returned by the PUT.
                    dueKeyWrapper.IdCloud = soggettoDtoResult.Id.Value;
                    _tabImpostazioniDatiAziendaSoggettoPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            int idImpostazione = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest("/api/Soggetti/Clienti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Rest.NewtonsoftJsonSerializer.Default
            };
            // The record is chosen by the chiaveRaccordo query value, built by putting
            // idImpostazione into the {0} slot of the service's ChiaveRaccordo pattern.
            request.AddParameter("chiaveRaccordo", string.Format(_tabImpostazioniDatiAziendaSoggettoPortingService?.ChiaveRaccordo, idImpostazione), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // ChangeTracking returns the processed list, AllTables throws NotImplementedException,
            // and any other value returns null.
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabImpostazioniChangeTracking> listChangeTracking
                        = ChangeTrackingPortingService.GetChangededTable<TabImpostazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // The total is set before the loop, so it reflects the number of rows fetched,
                    // not how many succeeded.
                    ChangeTrackingTotaleModificheEntita = listChangeTracking.LongCount();
                    foreach (var changeTracking in listChangeTracking)
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper { IntKeys = new int[] { changeTracking.idImpostazione } });
                    return listChangeTracking;
                case CloudPortingType.AllTables:
                    throw new NotImplementedException();
                default:
                    return null;
            }
        }

        #endregion
    }
}
