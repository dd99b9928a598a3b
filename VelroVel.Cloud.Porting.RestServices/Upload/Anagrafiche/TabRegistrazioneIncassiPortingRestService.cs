/*
 * Uploads rows of the local incassi registration table to the cloud endpoint
 * /api/RegistrazioniIncassi. ExecutePorting collects keys, either from tracked changes or from
 * every id returned by the table's configured query, and passes each one to the base class's
 * ExecuteAction. The post, put and delete methods turn a key wrapper into HTTP calls. Post builds
 * a body from the local row and saves the returned cloud id locally. Put finds the cloud id
 * locally, then online, and falls back to post if neither has it; it then merges local data into
 * the fetched cloud record. Delete addresses the record by its link key.
 */
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneIncasso;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using VelroVel.Cloud.Porting.Init;
    using VelroVel.Cloud.Porting.RestServices.Base;
    using VelroVel.Cloud.Porting.Services.Base;
    using VelroVel.Cloud.Porting.Services.ChangeTracking;
    using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
    using RestSharp;

    public class TabRegistrazioneIncassiPortingRestService
        : PortingUploadRestService
    {
        /// <summary>
        /// Data service that post, put and delete use to build DTOs from the local row, format the
        /// link key and store cloud ids.
        /// </summary>
        private readonly TabRegistrazioneIncassiPortingService _tabRegistrazioneIncassiPortingService;

        public TabRegistrazioneIncassiPortingRestService(
            InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) 
            : base(
                inizializzazioneServiceInstance,
                optionManagerIdentifier)
        {
            // Built once, from the same option identifier that is passed to the base constructor.
            _tabRegistrazioneIncassiPortingService = new TabRegistrazioneIncassiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(
            string tabellaDue,
            CloudPortingType cloudPortingType)
        {
            // A porting type other than ChangeTracking or AllTables does nothing and returns null.
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        var registeredTableChanges = ChangeTrackingPortingService.GetChangededTable<TabRegistrazioneIncassiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        // The total is set before any change is processed.
                        ChangeTrackingTotaleModificheEntita = registeredTableChanges.Count;
                        foreach (var change in registeredTableChanges)
                        {
                            // Each change is keyed only by its id column, wrapped as the single
                            // integer key that the HTTP methods later read as IntKeys[0].
                            ExecuteAction(tabellaDue, change, new DueKeyWrapper
                            {
                                IntKeys = new[] { change.id }
                            });
                        }

                        // Only this branch returns the change list; AllTables breaks out and
                        // returns null.
                        return registeredTableChanges;
                    }
                case CloudPortingType.AllTables:
                    {
                        // The full-table read uses a fresh service instance rather than the field.
                        var tabRegistrazioneIncassiPortingService = new TabRegistrazioneIncassiPortingService(_optionManagerIdentifier);
                        // The query comes from the AllTables configuration entry whose TabellaDUE
                        // equals the given table name.
                        var tabellaDueQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        var tabellaAll = tabRegistrazioneIncassiPortingService.GetAllId(tabellaDueQuery);
                        foreach (var item in tabellaAll)
                        {
                            // Every id found is sent with a synthetic change whose operation is
                            // "U".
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
            var body = _tabRegistrazioneIncassiPortingService?.FromDbToDtoInsert(dueKeyWrapper);
            // A timeout of 120000 ms is two minutes; every request in this class uses the same
            // format, timeout and serializer.
            var request = new RestRequest("/api/RegistrazioniIncassi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(body);

            // The cloud id is stored only when the response deserializes and carries an Id, but
            // the method returns true either way.
            var registrazioneIncasso = SendRequest<RegistrazioneIncassoDto>(request, dueKeyWrapper) as RegistrazioneIncassoDto;
            if (registrazioneIncasso != null && registrazioneIncasso.Id.HasValue)
            {
                dueKeyWrapper.IdCloud = registrazioneIncasso.Id.Value;
                _tabRegistrazioneIncassiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The local store is checked first, so the network lookup runs only when no cloud id
            // was saved.
            var idCloud = _tabRegistrazioneIncassiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // The online search uses the link key, formed by putting the first integer key
                // into the ChiaveRaccordo format.
                idCloud = RecuperaIdCloudOnline<RegistrazioneIncassoDto>(dueKeyWrapper, "RegistrazioniIncassi", string.Format(_tabRegistrazioneIncassiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!idCloud.HasValue)
                {
                    // With no cloud id locally or online, the record is treated as missing from
                    // the cloud and is created instead.
                    return ExecutePost(dueKeyWrapper);
                }

                _tabRegistrazioneIncassiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud record is fetched so that FromDbToDtoUpdate receives it and merges
            // the local values into it.
            var request = new RestRequest(string.Format("/api/RegistrazioniIncassi/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            var registrazioneIncasso = SendRequest<RegistrazioneIncassoDto>(request, dueKeyWrapper) as RegistrazioneIncassoDto;
            var body = _tabRegistrazioneIncassiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, registrazioneIncasso);

            request = new RestRequest("/api/RegistrazioniIncassi", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The cloud id goes in the id query parameter, and the merged DTO is the body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(body);

            // The response is discarded; true is returned once SendRequest comes back.
            SendRequest<RegistrazioneIncassoDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key identifies the row; with a null wrapper the value is
            // null, and string.Format renders it as empty.
            int? codiceInDue = dueKeyWrapper?.IntKeys[0];

            var request = new RestRequest("/api/RegistrazioniIncassi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            // The record is addressed by link key, not by cloud id, so deleting needs no locally
            // stored cloud id.
            request.AddParameter(
                "chiaveRaccordo",
                string.Format(_tabRegistrazioneIncassiPortingService.ChiaveRaccordo, codiceInDue),
                ParameterType.QueryString);
            this.SendRequest(request, dueKeyWrapper);
        }
    }
}
