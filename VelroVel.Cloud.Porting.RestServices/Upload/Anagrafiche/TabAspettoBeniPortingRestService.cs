/*
 * Uploads rows of a single-key local table to the AspettiBeni REST endpoint and keeps local rows
 * linked to their cloud ids. ExecutePorting collects keys from change tracking or from a
 * configured full-table query, and passes each one to ExecuteAction. Inserts post a new record and
 * store the returned id. Updates find the cloud id locally or online and fall back to an insert
 * when neither source has one. Deletes address the remote record by its linking key.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using RestSharp.Serializers;
using RestSharp;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp.Authenticators;
using VelroVel.Cloud.Core.Dto.Anagrafiche.AspettoBene;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabAspettoBeniPortingRestService : PortingUploadRestService
	{
		private readonly TabAspettoBeniPortingService _tabAspettoBeniPortingService;
		public TabAspettoBeniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) 
			: base (inizializzazioneServiceInstance, optionManagerIdentifier)
		{
			_tabAspettoBeniPortingService = new TabAspettoBeniPortingService(optionManagerIdentifier);
		}
        #region " Override Methods "

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    List<TabAspettoBeniChangeTracking> tabAspettoBeniChangeTrackings = ChangeTrackingPortingService.GetChangededTable<TabAspettoBeniChangeTracking>(tabellaDue);
                    ChangeTrackingTotaleModificheEntita = tabAspettoBeniChangeTrackings.Count;
                    foreach (TabAspettoBeniChangeTracking tabAspettoBeniChangeTracking in tabAspettoBeniChangeTrackings)
                    {
                        // The table has a single integer key, which the other methods read as
                        // IntKeys[0].
                        ExecuteAction(tabellaDue, tabAspettoBeniChangeTracking, new DueKeyWrapper() { IntKeys = new int[] { tabAspettoBeniChangeTracking.id } });
                    }
                    return tabAspettoBeniChangeTrackings;

                case CloudPortingType.AllTables:
                    TabAspettoBeniPortingService tabAspettoBeniPortingService = new TabAspettoBeniPortingService(_optionManagerIdentifier);
                    // Takes the query of the first configured entry whose TabellaDUE equals the
                    // requested table.
                    string queryInformazioni = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var listTabAspettoBeniDueKeyWrapper = tabAspettoBeniPortingService.GetAllId(queryInformazioni);
                    foreach (DueKeyWrapper dueKeyWrapper in listTabAspettoBeniDueKeyWrapper)
                    {
                        // Every id from the full scan is treated as an update, with operation "U".
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U",
                        }, dueKeyWrapper);
                    }
                    break;
            }

            return null;
        }



		/// <summary>
		/// Posts a new record and stores the returned id. When the response is null or has no Id,
		/// nothing is stored, yet true is still returned.
		/// </summary>
		public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
		{
			AspettoBeneDtoSave aspettoBeneDtoSave = _tabAspettoBeniPortingService.FromDbToDtoInsert(dueKeyWrapper);
			RestRequest requestInsert = new RestRequest("/api/AspettiBeni", Method.POST)
			{
				RequestFormat = DataFormat.Json,
				Timeout = 120000,
				JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
			};
			requestInsert.AddJsonBody(aspettoBeneDtoSave);
			AspettoBeneDto aspettoBeneDto = base.SendRequest<AspettoBeneDto>(requestInsert, dueKeyWrapper);

			if (aspettoBeneDto != null && aspettoBeneDto.Id != null)
			{
				// Sets IdCloud on the wrapper before AggiornaIdCloudDue reads it.
				dueKeyWrapper.IdCloud = aspettoBeneDto.Id.Value;
				_tabAspettoBeniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
			}
			return true;
		}


		/// <summary>
		/// Resolves the cloud id in two steps: first the locally stored id, then an online lookup
		/// by linking key. If both find nothing, the row is inserted instead and the update is
		/// skipped.
		/// </summary>
		public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
		{
            long? id = _tabAspettoBeniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (id == null)
            {
                id = RecuperaIdCloudOnline<AspettoBeneDto>(dueKeyWrapper, "AspettiBeni", string.Format(_tabAspettoBeniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (id == null)
                {
                    return ExecutePost(dueKeyWrapper);
                }
                // Reached only when the id came from the online lookup. AggiornaIdCloudDue is
                // called with the same wrapper before the update continues.
                _tabAspettoBeniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            // The current cloud record is fetched first, so that FromDbToDtoUpdate can build the
            // update from it together with the local row.
            var requestGet = new RestRequest($"/api/AspettiBeni/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            AspettoBeneDto aspettoBeneDto = base.SendRequest<AspettoBeneDto>(requestGet, dueKeyWrapper);

            var aspettoBeneDtoSave = _tabAspettoBeniPortingService.FromDbToDtoUpdate(dueKeyWrapper, aspettoBeneDto);
			var requestUpdate = new RestRequest("/api/AspettiBeni", Method.PUT)
			{
				RequestFormat = DataFormat.Json,
				Timeout = 120000,
				JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
			};
			// The id travels as a query parameter, while the body holds the data to save.
			requestUpdate.AddParameter("id", id, ParameterType.QueryString);
			requestUpdate.AddJsonBody(aspettoBeneDtoSave);
			base.SendRequest<AspettoBeneDto>(requestUpdate, dueKeyWrapper);
			return true;
		}

		public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
		{
			// Only the local key is needed here. No cloud id is looked up, because the server is
			// addressed by the linking key built from this value.
			int id = dueKeyWrapper.IntKeys[0];

			RestRequest requestDelete = new RestRequest("/api/AspettiBeni", Method.DELETE)
			{
				RequestFormat = DataFormat.Json,
				Timeout = 120000,
				JsonSerializer = Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
			};
			requestDelete.AddParameter("chiaveRaccordo", string.Format(_tabAspettoBeniPortingService.ChiaveRaccordo, id), ParameterType.QueryString);

			base.SendRequest(requestDelete, dueKeyWrapper);
		}

        #endregion
    }
}
