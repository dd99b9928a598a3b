/*
 * Uploads address-book rows from the local database to the cloud resource /api/Indirizzari.
 * ExecutePorting chooses which rows to send: change-tracking entries keyed by idIndirizzo, or
 * every id returned by the query configured for the table. It hands each row to the base class's
 * ExecuteAction with a one-element key wrapper. The POST, PUT and DELETE overrides turn that key
 * into REST calls. The shared PIZTabIndirizziPortingService builds DTOs from the database, reads
 * and stores the linked cloud id, and supplies the ChiaveRaccordo format that matches local and
 * cloud records.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Indirizzario;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabIndirizziPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor with the same option identifier given to the base class,
        /// and used by every request method below.
        /// </summary>
        private readonly PIZTabIndirizziPortingService _pizTabIndirizziPortingService;

        public PIZTabIndirizziPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
            : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizTabIndirizziPortingService = new PIZTabIndirizziPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var pizTabIndirizziChangeTracking = ChangeTrackingPortingService.GetChangededTable<PIZTabIndirizziChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is taken from the full change list before any row is processed.
                    ChangeTrackingTotaleModificheEntita = pizTabIndirizziChangeTracking.Count;

                    foreach (var tab in pizTabIndirizziChangeTracking)
                    {
                        // Each change carries only the address id, so IntKeys holds one element,
                        // which ExecutePut and ExecuteDelete read back as IntKeys[0].
                        ExecuteAction(tabellaDue, tab, new DueKeyWrapper() { IntKeys = new int[] { tab.idIndirizzo } });
                    }
                    // Only this branch returns the change list; the AllTables branch breaks out
                    // and the method returns null.
                    return pizTabIndirizziChangeTracking;

                case CloudPortingType.AllTables:
                    var pizTabIndirizziPortingService = new PIZTabIndirizziPortingService(_optionManagerIdentifier);
                    // The query comes from the configured entry whose TabellaDUE equals
                    // tabellaDue. With no option identifier or no table config, the
                    // null-conditional chain yields null.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var keys = pizTabIndirizziPortingService.GetAllId(query);
                    foreach (var key in keys)
                    {
                        // No change record exists in this mode, so every key is paired with a
                        // synthetic change whose operation is "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, key);
                    }

                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The second argument is null because an insert has no existing cloud record to start
            // from, so the DTO is built from the database row alone.
            var dto = _pizTabIndirizziPortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            // Qui bisogna inviarlo sul Web e capire l'esito, è un singolo oggetto
            var request = new RestRequest("/api/Indirizzari", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };

            // The timeout above is 120 times ParamTimeoutWrapper, and RestSharp reads it in
            // milliseconds; a wrapper value of 1000 gives 120000 ms.
            request.AddBody(dto);

            var dtoSave = SendRequest<IndirizzarioDto>(request, dueKeyWrapper);

            // The cloud id is saved locally only when the response carries an Id; otherwise
            // nothing is written back and the method still returns true.
            if (dtoSave != null && dtoSave.Id.HasValue)
            {
                // IdCloud is set on the wrapper before AggiornaIdCloudDue so that the save
                // receives the new cloud id.
                dueKeyWrapper.IdCloud = dtoSave.Id.Value;
                _pizTabIndirizziPortingService.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First look for a cloud id already stored locally for this key.
            var id = _pizTabIndirizziPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!id.HasValue)
            {
                // With no local link, search the cloud "Indirizzari" resource by the
                // ChiaveRaccordo built from the address id.
                id = RecuperaIdCloudOnline<IndirizzarioDto>(dueKeyWrapper, "Indirizzari", string.Format(_pizTabIndirizziPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!id.HasValue)
                {
                    // Not found locally or online, so the update becomes an insert.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _pizTabIndirizziPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }


            // 2- Ricerco le informazioni su Cloud
            var request = new RestRequest($"/api/Indirizzari/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };

            // The current cloud record is fetched so FromDbToDtoUpdate can apply the local values
            // on top of it instead of building a fresh DTO.
            var dto = SendRequest<IndirizzarioDto>(request, dueKeyWrapper);
            var dtoSave = _pizTabIndirizziPortingService.FromDbToDtoUpdate(dueKeyWrapper, dto);

            // Qui bisogna inviarlo sul Web e capire l'esito, è un singolo oggetto
            request = new RestRequest("/api/Indirizzari", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };

            // The cloud id travels as the "id" query parameter, and the merged DTO goes in the
            // body.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddBody(dtoSave);

            // The PUT response is not inspected; the method returns true once the request is sent.
            SendRequest<IndirizzarioDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // No cloud-id lookup is made here, because the cloud record is addressed by the
            // ChiaveRaccordo formatted from the local key.
            var id = dueKeyWrapper.IntKeys[0];

            // Qui bisogna inviarlo sul Web e capire l'esito, è un singolo oggetto
            var request = new RestRequest("/api/Indirizzari", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };

            request.AddParameter("chiaveRaccordo", string.Format(_pizTabIndirizziPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }

    }
}
