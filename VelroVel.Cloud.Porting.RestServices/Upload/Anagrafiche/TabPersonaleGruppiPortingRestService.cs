/*
 * Uploads personnel groups to the cloud endpoint /api/GruppiSoggetti as GruppoSoggettoDto objects,
 * keyed locally by idGruppo. ExecutePorting selects the rows, from change tracking or from a
 * configured full-table query, and routes each one through the base class's ExecuteAction. Post
 * creates the cloud record and saves the returned id locally. Put resolves the cloud id, falls
 * back to Post when it cannot, then merges and sends an update. Delete removes the record by join
 * key. All mapping and id storage go through the one TabPersonaleGruppiPortingService built in the
 * constructor.
 */
using RestSharp;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.GruppoSoggetto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base.Rest;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabPersonaleGruppiPortingRestService : PortingUploadRestService
    {
        private readonly TabPersonaleGruppiPortingService _tabPersonaleGruppiPortingService;

        public TabPersonaleGruppiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabPersonaleGruppiPortingService = new TabPersonaleGruppiPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        var ct = ChangeTrackingPortingService.GetChangededTable<TabPersonaleGruppiChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        // The change count is published before dispatching, so it reflects the
                        // whole batch.
                        ChangeTrackingTotaleModificheEntita = ct.Count;
                        foreach (var cchh in ct)
                            ExecuteAction(tabellaDue, cchh, new DueKeyWrapper { IntKeys = new[] { cchh.idGruppo } });
                        return ct;
                    }
                case CloudPortingType.AllTables:
                    {
                        var total = new TabPersonaleGruppiPortingService(_optionManagerIdentifier);
                        // A missing config or an unmatched TabellaDUE leaves the query null, and
                        // GetAllId receives it unchanged.
                        var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;
                        foreach (var dueKeyWrapper in total.GetAllId(query))
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, dueKeyWrapper);
                        break;
                    }
            }

            // The AllTables branch, like any unhandled porting type, returns null instead of the
            // processed rows.
            return null;
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var dtoDaInviare = _tabPersonaleGruppiPortingService.FromDbToDtoInsert(dueKeyWrapper);
            var request = new RestRequest("/api/GruppiSoggetti", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(dtoDaInviare);
            var result = SendRequest<GruppoSoggettoDto>(request, dueKeyWrapper);
            if (result != null)
            {
                // The id is written back only when the server returns one; the method reports true
                // either way.
                if (result.Id != null)
                {
                    dueKeyWrapper.IdCloud = result.Id.Value;
                    _tabPersonaleGruppiPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            var idCloud = _tabPersonaleGruppiPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // Searches online by join key, which is ChiaveRaccordo formatted with idGruppo,
                // when no cloud id is stored locally.
                idCloud = RecuperaIdCloudOnline<GruppoSoggettoDto>(dueKeyWrapper, "GruppiSoggetti", string.Format(_tabPersonaleGruppiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    // The group is not yet in the cloud, so it is created instead of updated.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    _tabPersonaleGruppiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            var requestGet = new RestRequest($"/api/GruppiSoggetti/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // Fetching the existing cloud DTO lets FromDbToDtoUpdate overlay the local data on the
            // server's current state.
            var resultDto = SendRequest<GruppoSoggettoDto>(requestGet, dueKeyWrapper);
            var dto = _tabPersonaleGruppiPortingService?.FromDbToDtoUpdate(dueKeyWrapper, resultDto);
            var requestUpdate = new RestRequest("/api/GruppiSoggetti", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            requestUpdate.AddParameter("id", idCloud, ParameterType.QueryString);
            // The body is serialized according to RequestFormat, which is JSON here; the cloud id
            // goes in the query string.
            requestUpdate.AddBody(dto);
            SendRequest<GruppoSoggettoDto>(requestUpdate, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/GruppiSoggetti", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The cloud record is targeted by join key, so the local id alone is enough to delete
            // it.
            request.AddParameter("chiaveRaccordo", string.Format(_tabPersonaleGruppiPortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(request, dueKeyWrapper);
        }
    }
}
