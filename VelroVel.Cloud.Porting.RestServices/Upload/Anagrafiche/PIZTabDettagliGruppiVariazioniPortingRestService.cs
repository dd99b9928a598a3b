/*
 * Pushes rows of a local table to the remote "/api/CategorieGruppiArticoli" endpoint, creating,
 * updating or deleting the matching remote record. ExecutePorting collects the rows, either from
 * change tracking or from every id returned by a configured query, and hands each one to the
 * inherited ExecuteAction. A helper service builds the request bodies from the local database,
 * formats the link key and stores the returned cloud id locally. ExecutePut looks for a cloud id
 * first in local storage and then online by link key, and falls back to ExecutePost when neither
 * lookup finds one.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppoArticolo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using RestSharp.Serializers;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabDettagliGruppiVariazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Helper built once per instance and shared by the post, put and delete paths.
        /// </summary>
        private readonly PIZTabDettagliGruppiVariazioniPortingService _pizTabDettagliGruppiVariazioniPortingService;

        public PIZTabDettagliGruppiVariazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            this._pizTabDettagliGruppiVariazioniPortingService = new PIZTabDettagliGruppiVariazioniPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var listaDaModificarePortare = base.ChangeTrackingPortingService.GetChangededTable<PIZTabDettagliGruppiVariazioniChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    // The total is set from the full change list before any row is processed.
                    this.ChangeTrackingTotaleModificheEntita = listaDaModificarePortare.Count;
                    foreach (var pizTabDettagliGruppiVariazioniChangeTracking in listaDaModificarePortare)
                    {
                        // Each changed row is keyed by its single integer id, and the row itself
                        // is passed as the change record.
                        this.ExecuteAction(tabellaDue, pizTabDettagliGruppiVariazioniChangeTracking, new DueKeyWrapper { IntKeys = new int[] { pizTabDettagliGruppiVariazioniChangeTracking.id } });
                    }
                    return listaDaModificarePortare;
                case CloudPortingType.AllTables:
                    // This branch builds a fresh helper with the same options instead of using the
                    // field.
                    var pizTabDettagliGruppiVariazioniPortingService = new PIZTabDettagliGruppiVariazioniPortingService(this._optionManagerIdentifier);
                    // The id query comes from the first AllTables entry whose TabellaDUE equals
                    // tabellaDue.
                    var allId = pizTabDettagliGruppiVariazioniPortingService.GetAllId(this._optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query);
                    foreach (var id in allId)
                    {
                        // Every id is passed with operation "U", so each row is treated as an
                        // update.
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }
                    break;
                default:
                    break;
            }
            // Only the ChangeTracking branch returns its list; AllTables and any other type end
            // here with null.
            return null;
        }

        public override Boolean ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var categoriaGruppoArticoloDtoSave = this._pizTabDettagliGruppiVariazioniPortingService.FromDbToDtoInsert(dueKeyWrapper);
            // A row is skipped only when both conditions hold: ArticoloId is 0 and the helper has
            // set the discard flag. Returning false means nothing was sent.
            if (categoriaGruppoArticoloDtoSave.ArticoloId == 0 && categoriaGruppoArticoloDtoSave.IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking)
            {
                this.WriteDoubleLogInfo("Scarto il record perchè la variazione non esiste.");
                return false;
            }
            // Timeout is in milliseconds, so 120000 allows two minutes per call.
            var restRequest = new RestRequest("/api/CategorieGruppiArticoli", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddJsonBody(categoriaGruppoArticoloDtoSave);

            var responseContent = this.SendRequest<CategoriaGruppoArticoloDto>(restRequest, dueKeyWrapper);
            // A null response, or one without an Id, leaves the local link untouched, yet the
            // method still returns true.
            if (responseContent != null)
            {
                if (responseContent.Id.HasValue)
                {
                    // The new id is written into the wrapper first, because the helper reads it
                    // from there when it saves the link.
                    dueKeyWrapper.IdCloud = responseContent.Id.Value;
                    this._pizTabDettagliGruppiVariazioniPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }
            return true;
        }

        public override Boolean ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // Resolution order: stored cloud id, then an online search by link key, then creation
            // through POST.
            var idCloud = this._pizTabDettagliGruppiVariazioniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // The link key is ChiaveRaccordo with its placeholder filled by the first integer
                // key.
                idCloud = this.RecuperaIdCloudOnline<CategoriaGruppoArticoloDto>(dueKeyWrapper, "CategorieGruppiArticoli", String.Format(this._pizTabDettagliGruppiVariazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (idCloud == null)
                {
                    return this.ExecutePost(dueKeyWrapper);
                }
                this._pizTabDettagliGruppiVariazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }
            var restRequest = new RestRequest($"/api/CategorieGruppiArticoli/{idCloud}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The current remote record is fetched so that FromDbToDtoUpdate can build the update
            // on top of it.
            var categoriaGruppoArticoloDto = this.SendRequest<CategoriaGruppoArticoloDto>(restRequest, dueKeyWrapper);

            var categoriaGruppoArticoloDtoSave = this._pizTabDettagliGruppiVariazioniPortingService.FromDbToDtoUpdate(dueKeyWrapper, categoriaGruppoArticoloDto);
            if (categoriaGruppoArticoloDtoSave.ArticoloId == 0 && categoriaGruppoArticoloDtoSave.IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking)
            {
                this.WriteDoubleLogInfo("Scarto il record per il variazione non esiste.");
                return false;
            }
            restRequest = new RestRequest("/api/CategorieGruppiArticoli", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The PUT sends the cloud id as a query parameter rather than in the path.
            restRequest.AddParameter("id", idCloud, ParameterType.QueryString);
            restRequest.AddJsonBody(categoriaGruppoArticoloDtoSave);

            this.SendRequest<CategoriaGruppoArticoloDto>(restRequest, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete targets the record by its link key, not by cloud id, so no stored id is
            // needed and no discard check applies.
            var terzoCodice = dueKeyWrapper.IntKeys[0];
            var restRequest = new RestRequest("/api/CategorieGruppiArticoli", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            restRequest.AddParameter("chiaveRaccordo", string.Format(this._pizTabDettagliGruppiVariazioniPortingService.ChiaveRaccordo, terzoCodice), ParameterType.QueryString);
            this.SendRequest(restRequest, dueKeyWrapper);
        }
    }
}
