/*
 * Uploads warehouse characteristic records from the local DUE database to the cloud REST API at
 * /api/CaratteristicheMagazzini. ExecutePorting chooses which rows to send: either the
 * change-tracked rows, or every id from the query configured for the table. It hands each row,
 * with its key wrapper, to the base ExecuteAction. The TabMagazziniCaratteristichePortingService
 * instance builds the DTOs from the local row and writes the cloud id back into the local table,
 * so that a later update can address the cloud record directly.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CaratteristicaMagazzino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabMagazziniCaratteristichePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by the post, put and delete paths. The
        /// AllTables branch builds its own separate instance instead.
        /// </summary>
        private readonly TabMagazziniCaratteristichePortingService _tabMagazziniCaratteristichePortingService;

        public TabMagazziniCaratteristichePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            this._tabMagazziniCaratteristichePortingService = new TabMagazziniCaratteristichePortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    // Each change-tracked row carries its operation and its local integer id. The
                    // number of rows is exposed through ChangeTrackingTotaleModificheEntita.
                    var listaRiallineare = ChangeTrackingPortingService.GetChangededTable<TabMagazziniCaratteristicheChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = listaRiallineare.Count;

                    foreach (var toSendFromDue in listaRiallineare)
                    {
                        // The wrapper holds a single int key, the row id. Later steps read it as
                        // IntKeys[0] to build the link key.
                        ExecuteAction(tabellaDue, toSendFromDue, new DueKeyWrapper() { IntKeys = new int[] { toSendFromDue.id } });
                    }
                    // Unlike the other branches, this one returns the list of processed rows.
                    // AllTables and unknown types reach the final return of null.
                    return listaRiallineare;

                case CloudPortingType.AllTables:
                    TabMagazziniCaratteristichePortingService tabMagazziniCaratteristichePortingService = new TabMagazziniCaratteristichePortingService(_optionManagerIdentifier);
                    // The id query comes from the AllTables_PortingTables entry whose TabellaDUE
                    // matches tabellaDue, so each table enumerates its own set of keys.
                    foreach (var x in tabMagazziniCaratteristichePortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query))
                    {
                        // Every row is sent with SYS_CHANGE_OPERATION "U". A full run therefore
                        // goes through the update path, which itself falls back to a POST when no
                        // cloud id is found.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, x);
                    }
                    break;

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Creates the cloud record from the local row. When the response carries an id, the id is
        /// put into the key wrapper and stored locally so that later updates find it. The method
        /// returns true whatever the response.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var data = _tabMagazziniCaratteristichePortingService.FromDbToDtoInsert(dueKeyWrapper);

            // Timeout is in milliseconds, so each call waits up to 120 seconds.
            RestRequest restRequest = new RestRequest("/api/CaratteristicheMagazzini", Method.POST) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddBody(data);

            var result = base.SendRequest<CaratteristicaMagazzinoDto>(restRequest, dueKeyWrapper);

            if (result != null)
            {
                if (result.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabMagazziniCaratteristichePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the cloud id first from the local table, then by link key on the server, and
        /// falls back to a POST when neither yields one. Once it has an id, it reads the current
        /// cloud record and lets FromDbToDtoUpdate merge the local values into it before the PUT.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            long? idCloud = _tabMagazziniCaratteristichePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // provo a recuperare da online
                idCloud = RecuperaIdCloudOnline<CaratteristicaMagazzinoDto>(dueKeyWrapper, "CaratteristicheMagazzini", String.Format(_tabMagazziniCaratteristichePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                // se comunque null faccio un post
                if (!idCloud.HasValue)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // aggiorno il valore in locale
                    _tabMagazziniCaratteristichePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // The GET result is the base that FromDbToDtoUpdate builds the update DTO from.
            RestRequest getRequest = new RestRequest(String.Format("/api/CaratteristicheMagazzini/{0}", idCloud), Method.GET) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var caratteristicaMagazzinoCloud = base.SendRequest<CaratteristicaMagazzinoDto>(getRequest, dueKeyWrapper);

            var dataToSave = _tabMagazziniCaratteristichePortingService.FromDbToDtoUpdate(dueKeyWrapper, caratteristicaMagazzinoCloud);

            RestRequest restRequest = new RestRequest("/api/CaratteristicheMagazzini/{id}", Method.PUT) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // idCloud fills the {id} segment of the route.
            restRequest.AddParameter("id", idCloud, ParameterType.UrlSegment);
            restRequest.AddBody(dataToSave);

            base.SendRequest<CaratteristicaMagazzinoDto>(restRequest, dueKeyWrapper);
            // Returns true whatever the PUT response.
            return true;
        }

        /// <summary>
        /// Deletes by link key rather than by cloud id. The first int key is formatted into
        /// ChiaveRaccordo and sent as the chiaveRaccordo query parameter, so no local cloud id
        /// lookup is needed.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];

            RestRequest restRequest = new RestRequest("/api/CaratteristicheMagazzini", Method.DELETE) {
                RequestFormat = DataFormat.Json,
                Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", String.Format(_tabMagazziniCaratteristichePortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            base.SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
