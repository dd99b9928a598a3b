/*
 * Uploads closure headers (testate) from the local database to the cloud REST API at
 * /api/Chiusure. The porting loop works the same way as the incassi service: each change-tracking
 * row or full-list id becomes a DueKeyWrapper and is passed to the base class's ExecuteAction.
 * ExecutePost and ExecutePut build the DTO through PIZChiusureTestatePortingService and send it
 * without any dependency checks. A successful POST writes the returned cloud id back to the local
 * row. Incassi that point at a header with no match are skipped by the incassi service, so headers
 * need to be uploaded first.
 */
using VelroVel.Cloud.Core.Dto.Chiusura.Chiusura;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Chiusure;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Chiusure
{
    public class PIZChiusureTestatePortingRestService : PortingUploadRestService
    {
        private readonly PIZChiusureTestatePortingService _pizChiusureTestatePortingService;

        public PIZChiusureTestatePortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _pizChiusureTestatePortingService = new PIZChiusureTestatePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var listaChiusureModificateIncasso =
                        ChangeTrackingPortingService.GetChangededTable<PIZChiusureTestateChangeTracking>(tabellaDue,
                            CloudPortingType.ChangeTracking);
                    // The count is recorded up front and covers every changed row, not only the
                    // ones that upload successfully.
                    ChangeTrackingTotaleModificheEntita = listaChiusureModificateIncasso.Count;

                    foreach (var pizChiusureTestate in listaChiusureModificateIncasso)
                    {
                        ExecuteAction(tabellaDue, pizChiusureTestate, new DueKeyWrapper
                        {
                            IntKeys = new[] { pizChiusureTestate.ID }
                        });
                    }
                    
                    return listaChiusureModificateIncasso;
                case CloudPortingType.AllTables:
                    var pizChiusuraTestataService = new PIZChiusureTestatePortingService(_optionManagerIdentifier);
                    // This is null when the table config or a matching AllTables entry is absent,
                    // and GetAllId receives it as is.
                    var queryGetAllId =
                        _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x =>
                            x.TabellaDUE == tabellaDue)?.Query;
                    var listaChiusureIncassi = pizChiusuraTestataService.GetAllId(queryGetAllId: queryGetAllId);
                    foreach (var chiusureIncasso in listaChiusureIncassi)
                    {
                        // Full-table porting labels each id as an update ("U") and carries no
                        // other change-tracking data.
                        ExecuteAction(tabellaDue, new BaseChangeTracking
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, chiusureIncasso);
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
            var chiusuraSave =
                _pizChiusureTestatePortingService.FromDbToDtoInsert(dueKeyWrapper);

            var client = new RestSharp.RestRequest("/api/Chiusure", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // AddBody serializes the DTO with the request's JsonSerializer because RequestFormat
            // is Json.
            client.AddBody(chiusuraSave);

            var result = this.SendRequest<ChiusuraDto>(client, dueKeyWrapper);
            // The returned Id is copied into dueKeyWrapper.IdCloud and saved locally. This is what
            // lets a later ExecutePut find the record instead of inserting it again.
            if (result != null)
            {
                if (result.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;

                    _pizChiusureTestatePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            //Recupero Chiusura id.
            var idCloud =
                _pizChiusureTestatePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            // With no stored cloud id, the header is treated as new and posted instead.
            if (idCloud == null)
                return ExecutePost(dueKeyWrapper);

            var client = new RestSharp.RestRequest($"/api/Chiusure/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var chiusuraTest = this.SendRequest<ChiusuraDto>(client, dueKeyWrapper);

            // The DTO is rebuilt from the local row together with the record just fetched from the
            // cloud, then sent in full with PUT.
            var chiusuraSave = _pizChiusureTestatePortingService.FromDbToDtoUpdate(dueKeyWrapper, chiusuraTest);

            var client_POST_PUT = new RestSharp.RestRequest("/api/Chiusure", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The cloud id goes in the id query parameter. The GET above uses it as a path segment
            // instead.
            client_POST_PUT.AddParameter("id", idCloud, ParameterType.QueryString);
            client_POST_PUT.AddBody(chiusuraSave);


            this.SendRequest<ChiusuraDto>(client_POST_PUT, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var idDue = dueKeyWrapper.IntKeys[0];
            var client = new RestSharp.RestRequest("/api/Chiusure", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The local id is inserted into the ChiaveRaccordo format string, and the result
            // identifies the cloud record to delete without any cloud id lookup.
            client.AddParameter("chiaveRaccordo", string.Format(_pizChiusureTestatePortingService.ChiaveRaccordo, idDue),
                ParameterType.QueryString);

            this.SendRequest(client, dueKeyWrapper);
        }
    }
}
