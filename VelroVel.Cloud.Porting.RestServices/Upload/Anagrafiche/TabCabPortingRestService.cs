/*
 * Pushes bank CAB records from the local tabCab table to the cloud endpoint /api/BancheCab.
 * ExecutePorting picks the rows to send, either from change tracking or from a configured
 * full-table query, and passes each one to the base class's ExecuteAction with a DueKeyWrapper
 * whose first integer key is the local idAbiCab. The Post, Put and Delete overrides build the HTTP
 * calls. The TabCabPortingService field maps local rows to BancaCabDto and stores the cloud id
 * returned by the server. Put looks for the cloud id locally first, then online, and falls back to
 * Post when neither lookup finds one.
 */
using RestSharp;
using VelroVel.Cloud.Core.Dto.Anagrafiche.BancaCab;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabCabPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Created once in the constructor and shared by every override, both for mapping and for
        /// writing cloud ids back.
        /// </summary>
        private readonly TabCabPortingService _tabCabPortingService;

        public TabCabPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabCabPortingService = new TabCabPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        var ct = ChangeTrackingPortingService.GetChangededTable<TabCabChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        // Records how many tracked changes this run found before any of them is
                        // dispatched.
                        ChangeTrackingTotaleModificheEntita = ct.Count;
                        foreach (var cchh in ct)
                            ExecuteAction(tabellaDue, cchh, new DueKeyWrapper { IntKeys = new[] { cchh.idAbiCab } });
                        return ct;
                    }
                case CloudPortingType.AllTables:
                    {
                        var total = new TabCabPortingService(_optionManagerIdentifier);
                        // Query stays null when there is no option manager, no table config, or no
                        // entry whose TabellaDUE matches, and is passed to GetAllId as it is.
                        var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                        foreach (var dueKeyWrapper in total.GetAllId(query))
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                        break;
                    }
            }

            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoDaInviare = _tabCabPortingService.FromDbToDtoInsert(dueKeyWrapper);
            var request = new RestRequest("/api/BancheCab", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(dtoDaInviare);
            var result = SendRequest<BancaCabDto>(request, dueKeyWrapper);
            // The local row is linked only when the response carries an Id; otherwise nothing is
            // stored, but true is still returned.
            if (result != null)
            {
                if (result.Id != null)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabCabPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabCabPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // Searches the cloud by join key, which is ChiaveRaccordo formatted with the local
                // idAbiCab.
                idCloud = RecuperaIdCloudOnline<BancaCabDto>(dueKeyWrapper, "BancheCab", string.Format(_tabCabPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    // No cloud record exists, so the update turns into an insert.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _tabCabPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            var requestGet = new RestRequest($"/api/BancheCab/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current cloud record is fetched so FromDbToDtoUpdate can merge the local values
            // into it before the PUT.
            var resultDto = SendRequest<BancaCabDto>(requestGet, dueKeyWrapper);
            var dto = _tabCabPortingService.FromDbToDtoUpdate(dueKeyWrapper, resultDto);
            var requestUpdate = new RestRequest("/api/BancheCab", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            requestUpdate.AddParameter("id", idCloud, ParameterType.QueryString);
            requestUpdate.AddJsonBody(dto);
            SendRequest<BancaCabDto>(requestUpdate, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/BancheCab", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Deletion addresses the cloud record by join key instead of by cloud id, so no id
            // lookup is needed.
            request.AddParameter("chiaveRaccordo", string.Format(_tabCabPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }

        public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
        {
            var tableDue = "tabCab";
            var idCab = dueKeyWrapper.IntKeys[0];
            // Narrows change tracking to one row; for example, idCab 42 gives "idAbiCab = 42".
            var queryCheck = $"idAbiCab = {idCab}";
            var modificheInsert = ChangeTrackingPortingService.GetChangededTable<TabCabChangeTracking>(tableDue, queryCheck);
            if (modificheInsert != null && modificheInsert.Any())
            {
                var modInsert = modificheInsert.FirstOrDefault();
                // Only the first matching change is dispatched, and it keeps the caller's porting
                // type; if nothing matches, nothing is sent and true is still returned.
                ExecuteAction(tableDue, modInsert, new DueKeyWrapper { IntKeys = new[] { modInsert.idAbiCab }, CloudPortingType = dueKeyWrapper.CloudPortingType });
            }
            return true;
        }
    }
}
