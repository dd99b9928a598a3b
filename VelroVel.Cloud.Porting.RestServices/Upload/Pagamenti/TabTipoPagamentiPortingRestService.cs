/*
 * Pushes payment records from the DUE database to the cloud API at /api/Pagamenti, together with
 * their child PagamentoModalitaIncasso rows at /api/PagamentiModalitaIncassi.
 * TabTipoPagamentiPortingService supplies a save object that holds the header DTO and the list of
 * child DTOs, looks up and stores the DUE-to-cloud id link, and provides the ChiaveRaccordo format
 * string. Once the header is inserted or updated and its cloud id is known,
 * InserisciPagamentiModalitaIncasso deletes the cloud children for the DUE key and posts the
 * current ones, so children are replaced as a whole rather than merged. Deletes remove the
 * children first, then the header. ExecutePorting selects the rows and passes each one to the
 * inherited ExecuteAction.
 */
using VelroVel.Cloud.Core.Dto.Pagamenti.Pagamento;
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
    public class TabTipoPagamentiPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Database-side helper used by every method here; its ChiaveRaccordo format serves both
        /// the header endpoint and the child endpoint.
        /// </summary>
        private readonly TabTipoPagamentiPortingService _tipoPagamentiPortingService;

        public TabTipoPagamentiPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tipoPagamentiPortingService = new TabTipoPagamentiPortingService(optionManagerIdentifier);
        }

        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Esegue gestendo anche la tabella PagamentoModalitaIncasso figlia
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // The save object carries the header DTO and the child DTO list; only the header goes
            // in this request, because the children need the header's cloud id first.
            TabTipoPagamentiPortingSaveObject tabTipoPagamentiPortingSaveObject =
                _tipoPagamentiPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            RestRequest request = new(resource: "/api/Pagamenti", Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            request.AddJsonBody(tabTipoPagamentiPortingSaveObject.PagamentoDtoSave);

            //Do request
            PagamentoDto postResult = this.SendRequest<PagamentoDto>(request, dueKeyWrapper);

            if (postResult != null)
            {
                //gestisco l'id di riallineamento tra due e cloud
                if (postResult.Id != null)
                {
                    // IdCloud is set before the child step, which copies it into each child's
                    // PagamentoId; the link is saved only after the children have been sent.
                    dueKeyWrapper.IdCloud = postResult.Id.Value;

                    InserisciPagamentiModalitaIncasso(dueKeyWrapper, tabTipoPagamentiPortingSaveObject);

                    _tipoPagamentiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Returns true even when no id came back; in that case no children are sent and no
            // link is stored.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id stored by an earlier insert; without it, the record is inserted
            // instead.
            long? idCloud = _tipoPagamentiPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            //Se non è stato trovato l'id cloud faccio un insert
            if (!idCloud.HasValue)
            {
                return ExecutePost(dueKeyWrapper);
            }

            // Unlike the ModalitaIncasso update, no GET of the current cloud record is made; the
            // save object is built from the DUE row alone.
            TabTipoPagamentiPortingSaveObject tabTipoPagamentiPortingSaveObject =
                _tipoPagamentiPortingService?.FromDbToDtoUpdate(dueKeyWrapper);

            RestRequest request = new(resource: "/api/Pagamenti", Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            // The cloud id is sent as the id query parameter, e.g. idCloud 42 gives
            // /api/Pagamenti?id=42.
            request.AddParameter(name: "id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(tabTipoPagamentiPortingSaveObject?.PagamentoDtoSave);

            //Do request
            PagamentoDto putResult = this.SendRequest<PagamentoDto>(request, dueKeyWrapper);

            if (putResult != null)
            {
                //gestisco l'id di riallineamento tra due e cloud
                if (putResult.Id != null)
                {
                    // The id from the PUT response overwrites the wrapper's IdCloud; then the
                    // children are replaced and the link is saved again, in the same order as the
                    // insert.
                    dueKeyWrapper.IdCloud = putResult.Id.Value;

                    InserisciPagamentiModalitaIncasso(dueKeyWrapper, tabTipoPagamentiPortingSaveObject);

                    _tipoPagamentiPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; both deletes address cloud records by the same
            // chiaveRaccordo built from it, with no cloud id lookup.
            var keyValue = dueKeyWrapper.IntKeys[0];

            #region Prima elimino le dipendenti su PagamentoModalitaIncasso
            //PagamentoModalitaIncasso
            RestRequest request = new(resource: "/api/PagamentiModalitaIncassi",
                Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            request.AddParameter(name: "chiaveRaccordo",
            string.Format(_tipoPagamentiPortingService.ChiaveRaccordo, keyValue), ParameterType.QueryString);

            this.SendRequest(request, dueKeyWrapper);
            #endregion

            //poi chiedo a cloud di eliminare anche la testata
            request = new(resource: "/api/Pagamenti",
                Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            request.AddParameter(name: "chiaveRaccordo",
            string.Format(_tipoPagamentiPortingService.ChiaveRaccordo, keyValue), ParameterType.QueryString);

            // Sent after the child delete, so no child is left pointing through PagamentoId at a
            // header that has been removed.
            this.SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    {
                        // Each changed row becomes a wrapper keyed by its IdPagamento, which is
                        // also the key the child step later turns into chiaveRaccordo.
                        List<TabTipoPagamentiChangeTracking> listaModificati =
                            ChangeTrackingPortingService.GetChangededTable<TabTipoPagamentiChangeTracking>(tabellaDue, cloudPortingType).ToList();

                        // The total is stored before the loop starts.
                        ChangeTrackingTotaleModificheEntita = listaModificati.Count;

                        foreach (var item in listaModificati)
                        {
                            this.ExecuteAction(tabellaDue, item, new DueKeyWrapper()
                            {
                                IntKeys = new int[] { item.IdPagamento }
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
                                    _tipoPagamentiPortingService.GetAllId(
                                    _optionManagerIdentifier
                                    ?.TableConfig
                                    ?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);

                        // Ids come from the query of the AllTables entry matching TabellaDUE; each
                        // one is sent as a "U" change, and no check is made here whether it
                        // already exists in cloud.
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

        /// <summary>
        /// Replaces the cloud children of one payment: the DELETE removes every child under the DUE
        /// key's chiaveRaccordo, then each child in the save object is posted.
        /// dueKeyWrapper.IdCloud must already be set, because its Value is read for every child.
        /// </summary>
        private void InserisciPagamentiModalitaIncasso(DueKeyWrapper dueKeyWrapper, TabTipoPagamentiPortingSaveObject tabTipoPagamentiPortingSaveObject)
        {
            #region Porting PagamentoModalitaIncasso
            //PagamentoModalitaIncasso
            RestRequest request = new(resource: "/api/PagamentiModalitaIncassi",
                Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
            };
            request.AddParameter(name: "chiaveRaccordo",
            string.Format(_tipoPagamentiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]), ParameterType.QueryString);

            // The delete is sent even when the new list is empty, so a payment whose DUE children
            // were all removed ends up with none in cloud.
            this.SendRequest(request, dueKeyWrapper);
            if (tabTipoPagamentiPortingSaveObject.PagamentoModalitaIncassoDtoSave.Any())
            {
                foreach (var item in tabTipoPagamentiPortingSaveObject.PagamentoModalitaIncassoDtoSave)
                {
                    // Links the child to the cloud header, e.g. header id 42 sets each child's
                    // PagamentoId to 42 before it is posted.
                    item.PagamentoId = dueKeyWrapper.IdCloud.Value;
                    request = new(resource: "/api/PagamentiModalitaIncassi", Method.POST)
                    {
                        RequestFormat = RestSharp.DataFormat.Json,
                        Timeout = 120000,
                        JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default,
                    };
                    // Each child is sent as a separate POST, and its response is not read.
                    request.AddJsonBody(item);

                    //Do request
                    this.SendRequest<PagamentoModalitaIncassoDto>(request, dueKeyWrapper);
                }
            }
            #endregion
        }
    }
}
