/*
 * Sends records of the further-data groups table from the local database to a REST API under
 * /api/DatiUlterioriGruppi. ExecutePorting picks the records either from change-tracking rows or
 * from every id returned by a configured query. It passes each record to ExecuteAction from the
 * base class, wrapped in a DueKeyWrapper. The POST, PUT and DELETE overrides build request bodies
 * through TabDatiUlterioriGruppiPortingService and store the returned cloud id locally through
 * AggiornaIdCloudDue. ExecutePut first tries the local id, then an online lookup by link key, and
 * creates the record when neither finds one.
 */
using AutoMapper;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreGruppo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using RestSharp;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using System.Threading;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
	public class TabDatiUlterioriGruppiPortingRestService : PortingUploadRestService
	{
		/// <summary>
		/// Created once in the constructor and shared by ExecutePost, ExecutePut and ExecuteDelete
		/// for DTO building and local cloud-id bookkeeping.
		/// </summary>
		private readonly TabDatiUlterioriGruppiPortingService _tabDatiUlterioriGruppiPortingService;

		public TabDatiUlterioriGruppiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier): base(inizializzazioneServiceInstance, optionManagerIdentifier)
		{
			_tabDatiUlterioriGruppiPortingService = new TabDatiUlterioriGruppiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:

                    // The total number of changed rows is recorded before any of them is
                    // processed.
                    var values = ChangeTrackingPortingService.GetChangededTable<TabDatiUlterioriGruppiChangeTracking>(tabellaDue, cloudPortingType);
                    ChangeTrackingTotaleModificheEntita = values.Count;
                    foreach (var value in values )
                    {
                        // Each row's id becomes the only int key, so ExecutePut and ExecuteDelete
                        // can read it as IntKeys[0].
                        ExecuteAction(tabellaDue, value,
                                        new DueKeyWrapper
                                            {
                                                IntKeys               = new int[] {
                                                                                      value.id}
                                            }
                                     );
                    }

                    // Only the change-tracking path returns the rows it processed; the AllTables
                    // path falls through to return null.
                    return values;
                case CloudPortingType.AllTables:
                    TabDatiUlterioriGruppiPortingService tabDatiUlterioriGruppiPortingService = new TabDatiUlterioriGruppiPortingService(_optionManagerIdentifier);
                    // The id query comes from the first AllTables configuration entry whose
                    // TabellaDUE matches tabellaDue.
                    var keys = tabDatiUlterioriGruppiPortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);
                    foreach (var key in keys)
                    {
                        // Each id is paired with a synthetic change-tracking row whose operation
                        // is "U", and the key is passed through unchanged.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, key);
                    }
                    break;
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var DatoUlterioreGruppoDtoSave = _tabDatiUlterioriGruppiPortingService.FromDbToDtoInsert(dueKeyWrapper);
            // A null DTO means the record is not handled, so no HTTP call is made and false is
            // returned.
            if (DatoUlterioreGruppoDtoSave == null)
            {
                WriteDoubleLogInfo($"Record scartato perchè non gestito.");
                return false;
            }

            // The timeout is in milliseconds, so 120_000 gives each request two minutes.
            RestRequest request = new RestRequest("/api/DatiUlterioriGruppi", Method.POST)
                                      {
                                          RequestFormat = DataFormat.Json,
                                          Timeout       = 120_000,
                                          JsonSerializer = NewtonsoftJsonSerializer.Default
                                      };
            request.AddJsonBody(DatoUlterioreGruppoDtoSave);

            var DatoUlterioreGruppoDto = SendRequest<DatoUlterioreGruppoDto>(request, dueKeyWrapper);
            // The new cloud id is written into the wrapper and saved locally, so a later
            // ExecutePut finds it without an online lookup. The method still returns true when the
            // response carries no id.
            if (DatoUlterioreGruppoDto != null && DatoUlterioreGruppoDto.Id.HasValue)
            {
                dueKeyWrapper.IdCloud = DatoUlterioreGruppoDto.Id.Value;
                _tabDatiUlterioriGruppiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }


        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The local mapping is checked first because it avoids a network round trip.
            var idCloud = _tabDatiUlterioriGruppiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // The link key fills the {0} placeholder of ChiaveRaccordo with IntKeys[0]. For
                // example, key 42 replaces {0} with 42, and that value is searched for online.
                idCloud = RecuperaIdCloudOnline<DatoUlterioreGruppoDto>(
                    dueKeyWrapper,
                    "DatiUlterioriGruppi",
                    string.Format(_tabDatiUlterioriGruppiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (!idCloud.HasValue)
                {
                    // When neither the local mapping nor the online lookup finds the record, it is
                    // created instead of updated.
                    return ExecutePost(dueKeyWrapper);
                }

                // The id found online is saved locally so the next update can skip the online
                // lookup.
                _tabDatiUlterioriGruppiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            var request = new RestRequest(String.Format("/api/DatiUlterioriGruppi/{0}", idCloud), Method.GET)
                              {
                                  RequestFormat = DataFormat.Json,
                                  Timeout       = 120_000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };

            // The current remote record is fetched so that FromDbToDtoUpdate can build the update
            // from both the local data and getResponse.
            var getResponse = SendRequest<DatoUlterioreGruppoDto>(request, dueKeyWrapper);

            var datoUlterioreGruppoDtoSave                                    = _tabDatiUlterioriGruppiPortingService.FromDbToDtoUpdate(dueKeyWrapper, getResponse);
            if (datoUlterioreGruppoDtoSave == null)
            {
                WriteDoubleLogInfo($"Record scartato perchè non gestito.");
                return false;
            }


            // The PUT goes to the collection path, and the target is identified only by the id
            // query parameter added below.
            request = new RestRequest("/api/DatiUlterioriGruppi", Method.PUT)
                          {
                                  RequestFormat = DataFormat.Json,
                                  Timeout       = 120_000,
                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                              };
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(datoUlterioreGruppoDtoSave);

            // The PUT response is ignored, so true is returned whatever the server answers.
            SendRequest<DatoUlterioreGruppoDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // A delete is addressed by the link key built from IntKeys[0], not by the cloud id, so
            // it needs no local mapping.
            var value = dueKeyWrapper.IntKeys[0];
                RestRequest request = new RestRequest(String.Format("/api/DatiUlterioriGruppi"), Method.DELETE)
                                          {
                                                  RequestFormat = DataFormat.Json,
                                                  Timeout       = 120_000,
                                                  JsonSerializer = NewtonsoftJsonSerializer.Default
                                              };
                request.AddParameter("chiaveRaccordo", string.Format(_tabDatiUlterioriGruppiPortingService.ChiaveRaccordo, value), ParameterType.QueryString);

                SendRequest(request, dueKeyWrapper);
        }
    }
}
