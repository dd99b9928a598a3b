/*
 * Pushes ModalitaIncasso records from the DUE database to the cloud REST API at
 * /api/ModalitaIncassi, one record per call, each identified by a DueKeyWrapper. ExecutePorting
 * picks the records to send, either from change tracking or from a configured id query, and hands
 * each one to the inherited ExecuteAction. Insert, update and delete build RestSharp requests with
 * a JSON body and a 120-second timeout, and send them through the base SendRequest. The cloud id
 * returned by an insert is written back through ModalitaIncassoPortingService, and later updates
 * look it up to address the cloud record.
 */
using VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso;
using VelroVel.Cloud.Core.Dto.Pagamenti.PagamentoModalitaIncasso;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Pagamenti;
using System.Linq;
using RestSharp;
using System.Collections.Generic;
using VelroVel.Cloud.Porting.Init;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Pagamenti
{
    public class ModalitaIncassoPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Handles the database side: builds save DTOs from DUE rows, reads and stores the
        /// DUE-to-cloud id link, lists ids, and supplies the ChiaveRaccordo format string used for
        /// deletes.
        /// </summary>
        private readonly ModalitaIncassoPortingService _modalitaIncassoPortingService;

        public ModalitaIncassoPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _modalitaIncassoPortingService = new ModalitaIncassoPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new System.NotImplementedException();
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The DTO is built from the DUE row named by the wrapper keys; no cloud id is known
            // yet, so it is sent as a new record.
            ModalitaIncassoDtoSave modalitaIncassoDtoSave =
                _modalitaIncassoPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest request = new(resource: "/api/ModalitaIncassi", Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            request.AddBody(modalitaIncassoDtoSave);

            //Do request
            ModalitaIncassoDto postResult = this.SendRequest<ModalitaIncassoDto>(request, dueKeyWrapper);

            // The method returns true whether or not the response carried an id; with a null
            // response or a null Id nothing is stored, so the next update finds no cloud id and
            // posts again.
            if (postResult != null)
            {
                //gestisco l'id di riallineamento tra due e cloud
                if (postResult.Id != null)
                {
                    // IdCloud must be set on the wrapper before AggiornaIdCloudDue is called,
                    // because that call receives only the wrapper when it saves the link.
                    dueKeyWrapper.IdCloud = postResult.Id.Value;
                    _modalitaIncassoPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Reads the cloud id stored by an earlier insert for this DUE key.
            long? idCloud = _modalitaIncassoPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            //Se non è stato trovato l'id cloud faccio un insert
            if (!idCloud.HasValue)
            {
                // A record never sent before is inserted instead, so an update for an unknown key
                // becomes a POST.
                return ExecutePost(dueKeyWrapper);
            }

            // The current cloud record is read first, so FromDbToDtoUpdate gets both the DUE row
            // and the cloud state to build the save DTO from.
            RestRequest request = new(resource: $"/api/ModalitaIncassi/{idCloud}", Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            ModalitaIncassoDto getResult = this.SendRequest<ModalitaIncassoDto>(request, dueKeyWrapper);

            ModalitaIncassoDtoSave saveObject =
                _modalitaIncassoPortingService?.FromDbToDtoUpdate(dueKeyWrapper, getResult);

            // The request variable is reused here; the GET put the id in the path, while the PUT
            // sends it as the id query parameter, e.g. idCloud 42 gives
            // /api/ModalitaIncassi?id=42.
            request = new(resource: "/api/ModalitaIncassi", Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            request.AddParameter(name: "id", idCloud, ParameterType.QueryString);
            request.AddBody(saveObject);

            //Do request
            this.SendRequest<ModalitaIncassoDto>(request, dueKeyWrapper);

            // The PUT response is not read, so the stored cloud id is left unchanged on update.
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; the cloud record is addressed by chiaveRaccordo,
            // so no cloud id lookup is made.
            var keyValue = dueKeyWrapper.IntKeys[0];

            RestRequest request = new(resource: "/api/ModalitaIncassi",
                Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            // The key is substituted into the service's ChiaveRaccordo format string, e.g. key 42
            // fills its placeholder with 42.
            request.AddParameter(name: "chiaveRaccordo",
                string.Format(_modalitaIncassoPortingService.ChiaveRaccordo, keyValue), ParameterType.QueryString);

            this.SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // Each changed DUE row becomes a wrapper whose single key is the row Id.
                        List<ModalitaIncassoChangeTracking> listaModificati =
                            ChangeTrackingPortingService.GetChangededTable<ModalitaIncassoChangeTracking>(tabellaDue, cloudPortingType).ToList();

                        // The total is stored before any row is processed.
                        ChangeTrackingTotaleModificheEntita = listaModificati.Count;

                        foreach (var item in listaModificati)
                        {
                            this.ExecuteAction(tabellaDue, item, new DueKeyWrapper()
                            {
                                IntKeys = new int[] { item.Id }
                            });
                        }

                        // The changed list is returned only in this mode; AllTables leaves the
                        // switch and returns null.
                        return listaModificati;
                    }
                case CloudPortingType.AllTables:
                    {
                        //On Force Reference Table use Upsert for all
                        var allConfigTable =
                                    _modalitaIncassoPortingService.GetAllId(
                                    _optionManagerIdentifier
                                    ?.TableConfig
                                    ?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);

                        // The id query comes from the AllTables entry whose TabellaDUE matches;
                        // every returned key wrapper is sent with operation "U", and no check is
                        // made here whether the row already exists in cloud.
                        foreach (var item in allConfigTable)
                        {
                            ExecuteAction(tabellaDue, new BaseChangeTracking()
                            {
                                SYS_CHANGE_OPERATION = "U",
                            }, item);
                        }
                        break;
                    }
            }

            return null;
        }
    }
}
