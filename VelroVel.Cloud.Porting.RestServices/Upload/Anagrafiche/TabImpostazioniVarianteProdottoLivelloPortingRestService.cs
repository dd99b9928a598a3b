/*
 * Uploads local variant-product-level settings rows to the cloud endpoint
 * VariantiProdottiLivelli/Retail. ExecutePorting chooses which rows to send, either from change
 * tracking or from a configured query, and passes each one to the base class's ExecuteAction in a
 * DueKeyWrapper holding the row's integer key. The helper service builds the DTOs from the local
 * rows and keeps the local link between each row and its cloud id. A PUT falls back to a POST when
 * no cloud record can be found, and a delete addresses the cloud record through a key string
 * instead of the cloud id.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoLivello;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabImpostazioniVarianteProdottoLivelloPortingRestService : PortingUploadRestService
    {
        private readonly TabImpostazioniVarianteProdottoLivelloPortingService _tabImpostazioniVarianteProdottoLivelloPortingService;

        public TabImpostazioniVarianteProdottoLivelloPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabImpostazioniVarianteProdottoLivelloPortingService =
              new TabImpostazioniVarianteProdottoLivelloPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Creates the cloud record. A null insert DTO discards the row and returns false.
        /// Otherwise the response id, when present, is written into the wrapper and then stored
        /// locally. True is returned even when the response is null or carries no id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var impostazioneDtoSave = _tabImpostazioniVarianteProdottoLivelloPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            if (impostazioneDtoSave == null)
            {
                WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA.");

                return false;
            }

            // RestSharp timeouts are in milliseconds, so each call here waits up to two minutes.
            RestRequest restRequest = new RestRequest("/api/VariantiProdottiLivelli/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(impostazioneDtoSave);
            var risultato = SendRequest<VarianteProdottoLivelloDto>(restRequest, dueKeyWrapper);
            if (risultato != null)
            {
                if (risultato.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = risultato.Id.Value;
                    _tabImpostazioniVarianteProdottoLivelloPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the cloud id first from the local link and then by an online search, and
        /// becomes a POST when neither finds one. Otherwise it reads the current cloud record,
        /// builds the update DTO from the local row and that record with FromDbToDtoUpdate, and
        /// sends the result with PUT to the same id.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabImpostazioniVarianteProdottoLivelloPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // The insert DTO is built here only to supply Livello and Descrizione for the
                // search filter. A null DTO discards the row before any request is sent.
                var impostazioneDtoSave = _tabImpostazioniVarianteProdottoLivelloPortingService?.FromDbToDtoInsert(dueKeyWrapper);
                if (impostazioneDtoSave == null)
                {
                    WriteDoubleLogInfo($"IMPOSTAZIONE SCARTATA.");

                    return false;
                }

                // Looks for an existing cloud record with the same level and description. For
                // example, Livello 2 and Descrizione Colore give the filter Livello EqualTo ('2')
                // And Descrizione EqualTo ('Colore').
                idCloud = RecuperaIdCloudOnline<VarianteProdottoLivelloDto>(dueKeyWrapper, "VariantiProdottiLivelli/Retail", null, $"Livello EqualTo ('{impostazioneDtoSave.Livello}') And Descrizione EqualTo ('{impostazioneDtoSave.Descrizione}')");

                if (!idCloud.HasValue)
                {
                    // No cloud record matched, so the row is created instead, and ExecutePost's
                    // result becomes this method's result.
                    return ExecutePost(dueKeyWrapper);
                }

                _tabImpostazioniVarianteProdottoLivelloPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            RestRequest restRequest = new RestRequest($"/api/VariantiProdottiLivelli/Retail/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var variante = SendRequest<VarianteProdottoLivelloDto>(restRequest, dueKeyWrapper);
            var varianteSave = _tabImpostazioniVarianteProdottoLivelloPortingService?.FromDbToDtoUpdate(dueKeyWrapper, variante);

            restRequest = new RestRequest($"/api/VariantiProdottiLivelli/Retail/{idCloud}", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(varianteSave);
            SendRequest<VarianteProdottoLivelloDto>(restRequest, dueKeyWrapper);

            return true;
        }

        /// <summary>
        /// Deletes by key string, not by cloud id: the first integer key is placed into the
        /// service's ChiaveRaccordo format string and sent as the chiaveRaccordo query parameter.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idImpostazione = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/VariantiProdottiLivelli/Retail", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", string.Format(_tabImpostazioniVarianteProdottoLivelloPortingService?.ChiaveRaccordo, idImpostazione), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// ChangeTracking builds one wrapper per changed idImpostazione, records the change count
        /// and returns the change list. AllTables runs the query configured for this table, treats
        /// every id as an update ("U") and returns null, as any other porting type does.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeEntityTracking = ChangeTrackingPortingService.GetChangededTable<TabImpostazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    ChangeTrackingTotaleModificheEntita = changeEntityTracking.Count;
                    foreach (var changeTracking in changeEntityTracking)
                    {
                        ExecuteAction(tabellaDue, changeTracking, new DueKeyWrapper()
                        {
                            IntKeys = new int[1] { changeTracking.idImpostazione }
                        });
                    }
                    return changeEntityTracking;
                case CloudPortingType.AllTables:
                    // The full scan uses its own service instance, created from the same option
                    // manager.
                    var service = new TabImpostazioniVarianteProdottoLivelloPortingService(_optionManagerIdentifier);

                    string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    foreach (var id in service.GetAllId(query))
                    {
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
            }
            return null;
        }
    }
}
