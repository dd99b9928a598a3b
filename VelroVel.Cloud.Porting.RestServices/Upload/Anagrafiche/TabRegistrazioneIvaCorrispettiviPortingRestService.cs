/*
 * Uploads rows of the local IVA corrispettivi registration table to the cloud endpoint
 * /api/RegistrazioniIveCorrispettivi. ExecutePorting gathers keys from tracked changes or from the
 * configured full-table query, and hands each one to the base class's ExecuteAction. Creation
 * posts a DTO built from the local row and records the cloud id it gets back. Update resolves the
 * cloud id from local storage or an online search by link key, and falls back to creation when
 * both fail. It then merges local data into the downloaded cloud record before sending it with
 * PUT. Deletion sends only the link key.
 */
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneIvaCorrispettivo;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using VelroVel.Cloud.Porting.Init;
    using VelroVel.Cloud.Porting.RestServices.Base;
    using VelroVel.Cloud.Porting.Services.Base;
    using VelroVel.Cloud.Porting.Services.ChangeTracking;
    using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
    using RestSharp;

    public class TabRegistrazioneIvaCorrispettiviPortingRestService
        : PortingUploadRestService
    {
        /// <summary>
        /// Data service that builds insert and update DTOs, provides the ChiaveRaccordo format and
        /// reads and writes the stored cloud id.
        /// </summary>
        private readonly TabRegistrazioneIvaCorrispettiviPortingService _tabRegistrazioneIvaCorrispettiviPortingService;

        public TabRegistrazioneIvaCorrispettiviPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(
            inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            // Created once here and shared by the post, put and delete methods below.
            _tabRegistrazioneIvaCorrispettiviPortingService = new TabRegistrazioneIvaCorrispettiviPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(
            string tabellaDue,
            CloudPortingType cloudPortingType)
        {
            // Porting types not handled below leave the method returning null.
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        var registeredTableChanges = ChangeTrackingPortingService.GetChangededTable<TabRegistrazioneIvaCorrispettiviChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        // The base-class counter gets the number of fetched changes before the
                        // loop starts.
                        ChangeTrackingTotaleModificheEntita = registeredTableChanges.Count;
                        foreach (var change in registeredTableChanges)
                        {
                            // Unlike some tables, these changes are keyed by idRegistrazione,
                            // which becomes IntKeys[0] for the HTTP methods.
                            ExecuteAction(tabellaDue, change, new DueKeyWrapper
                            {
                                IntKeys = new[] { change.idRegistrazione }
                            });
                        }

                        // The ChangeTracking branch returns the changes it processed; the
                        // full-table branch returns null.
                        return registeredTableChanges;
                    }
                case CloudPortingType.AllTables:
                    {
                        // A local service instance handles the full-table id read, separate from
                        // the field.
                        var tabRegistrazioneIvaCorrispettiviPortingService = new TabRegistrazioneIvaCorrispettiviPortingService(_optionManagerIdentifier);
                        // Looks up the configured AllTables entry whose TabellaDUE matches the
                        // requested table and takes its query.
                        var tabellaDueQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var tabellaAll = tabRegistrazioneIvaCorrispettiviPortingService.GetAllId(tabellaDueQuery);
                        foreach (var item in tabellaAll)
                        {
                            // Each id is dispatched with a synthetic change carrying operation
                            // "U", since full-table porting has no real change record.
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, item);
                        }

                        break;
                    }
            }

            return null;
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var body = _tabRegistrazioneIvaCorrispettiviPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            // The request is sent as JSON with the Newtonsoft serializer and a 120000 ms timeout,
            // which is two minutes.
            var request = new RestRequest("/api/RegistrazioniIveCorrispettivi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(body);

            // A null response, or one without an Id, leaves no cloud id stored locally; the method
            // still returns true.
            var registrazioneIvaCorrispettivo = SendRequest<RegistrazioneIvaCorrispettivoDto>(request, dueKeyWrapper) as RegistrazioneIvaCorrispettivoDto;
            if (registrazioneIvaCorrispettivo != null && registrazioneIvaCorrispettivo.Id.HasValue)
            {
                // The id is set on the wrapper before AggiornaIdCloudDue is called, so the local
                // update receives it.
                dueKeyWrapper.IdCloud = registrazioneIvaCorrispettivo.Id.Value;
                _tabRegistrazioneIvaCorrispettiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A stored cloud id skips both the online search and the fallback to post.
            var idCloud = _tabRegistrazioneIvaCorrispettiviPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // If ChiaveRaccordo holds a {0} placeholder, the first integer key, such as 57, is
                // put in its place to form the search key.
                idCloud = RecuperaIdCloudOnline<RegistrazioneIvaCorrispettivoDto>(dueKeyWrapper, "RegistrazioniIveCorrispettivi", string.Format(_tabRegistrazioneIvaCorrispettiviPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!idCloud.HasValue)
                {
                    // Returns whatever ExecutePost returns when the record cannot be found
                    // anywhere in the cloud.
                    return ExecutePost(dueKeyWrapper);
                }

                _tabRegistrazioneIvaCorrispettiviPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The record is read back from the cloud first, so the update DTO starts from its
            // current cloud state.
            var request = new RestRequest(string.Format("/api/RegistrazioniIveCorrispettivi/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var registrazioneIvaCorrispettivo = SendRequest<RegistrazioneIvaCorrispettivoDto>(request, dueKeyWrapper) as RegistrazioneIvaCorrispettivoDto;
            // FromDbToDtoUpdate receives the fetched DTO, which is null if the GET yields nothing.
            var body = _tabRegistrazioneIvaCorrispettiviPortingService?.FromDbToDtoUpdate(dueKeyWrapper, registrazioneIvaCorrispettivo);

            request = new RestRequest("/api/RegistrazioniIveCorrispettivi", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The id query parameter names the cloud record to replace.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(body);

            // The PUT result is ignored; the method returns true once the call returns.
            SendRequest<RegistrazioneIvaCorrispettivoDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is read; a null wrapper gives null, which formats into
            // the link key as an empty value.
            int? codiceInDue = dueKeyWrapper?.IntKeys[0];

            var request = new RestRequest("/api/RegistrazioniIveCorrispettivi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // Deletion is keyed by link key, so it works even when no cloud id was ever stored for
            // the row.
            request.AddParameter(
                "chiaveRaccordo",
                string.Format(_tabRegistrazioneIvaCorrispettiviPortingService.ChiaveRaccordo, codiceInDue),
                ParameterType.QueryString);
            this.SendRequest(request, dueKeyWrapper);
        }
    }
}
