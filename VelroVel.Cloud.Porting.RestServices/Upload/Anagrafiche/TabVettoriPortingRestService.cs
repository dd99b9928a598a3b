/*
 * Pushes carrier records from the local database to the cloud REST API, one subject and its
 * address at a time, keyed by the first integer key of a DueKeyWrapper. ExecutePorting collects
 * the keys, either from change tracking or from a configured query, and hands each one to
 * ExecuteAction. ExecutePost and ExecutePut build a SoggettoDtoSaveObject through
 * TabVettoriPortingService and send the subject to Soggetti/Clienti. They then look up the address
 * by link key and either insert or update it. ExecuteDelete removes both by link key. The link key
 * is always ChiaveRaccordo formatted with IntKeys[0].
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// The request-sending helpers, RecuperaIdCloudOnline and ChangeTrackingPortingService come
    /// from PortingUploadRestService. Every request here is JSON with a 120000 ms (two minute)
    /// timeout and the Newtonsoft serializer.
    /// </summary>
    public class TabVettoriPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Built once per instance from the same OptionManagerIdentifier passed to the base class.
        /// It supplies the DTOs, the ChiaveRaccordo format and the local cloud-id lookups used by
        /// every method below.
        /// </summary>
        private readonly TabVettoriPortingService _vettorePortingService;

        public TabVettoriPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _vettorePortingService = new TabVettoriPortingService(optionManagerIdentifier);
        }

        /// <summary>
        /// Always returns true once InserisciVettore returns, whatever the server answered.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            var soggettoDtoSaveObject = _vettorePortingService.FromDbToDtoInsert(dueKeyWrapper);
            InserisciVettore(dueKeyWrapper, soggettoDtoSaveObject);
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First tries the cloud id already stored locally for this key, so no network lookup
            // is needed in the common case.
            long? idCloudVettore = _vettorePortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (idCloudVettore is null)
            {
                _vettorePortingService.GetCodiceVettoreFromChiaveTabellaDue(dueKeyWrapper);
                // Falls back to searching the cloud by link key. For IntKeys[0] = 42 the key is
                // string.Format(ChiaveRaccordo, 42).
                idCloudVettore = RecuperaIdCloudOnline<SoggettoDto>(dueKeyWrapper, "Soggetti/Clienti", string.Format(_vettorePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (idCloudVettore is null)
                {
                    // The record exists nowhere in the cloud, so the update becomes an insert, and
                    // ExecutePost's result is returned.
                    return ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // The record was found online but not locally, so AggiornaIdCloudDue is called
                    // with this wrapper before the update proceeds.
                    _vettorePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Reached both when the id was stored locally and when it was found online.
            // idCloudVettore is non-null here and becomes part of the PUT route.
            var soggettoDtoSaveObject = _vettorePortingService.FromDbToDtoUpdate(dueKeyWrapper);
            AggiornaVettore(dueKeyWrapper, idCloudVettore, soggettoDtoSaveObject);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used; the wrapper's IdCloud is not read on this path.
            int SoggettoIdDue = dueKeyWrapper.IntKeys[0];
            // The address is deleted first, by link key passed as a query parameter. The subject
            // is then deleted by the same key in a separate request.
            RestSharp.RestRequest requestIndirizzoDelete = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            requestIndirizzoDelete.AddParameter("chiaveRaccordo", string.Format(_vettorePortingService.ChiaveRaccordo, SoggettoIdDue), ParameterType.QueryString);
            SendRequest(requestIndirizzoDelete, dueKeyWrapper);

            RestSharp.RestRequest requestDelete = new RestSharp.RestRequest($"/api/Soggetti/Clienti", RestSharp.Method.DELETE)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            requestDelete.AddParameter("chiaveRaccordo", string.Format(_vettorePortingService.ChiaveRaccordo, SoggettoIdDue), ParameterType.QueryString);
            SendRequest(requestDelete, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Reads the changed rows for this table; each row carries the local carrier id
                    // in IdVettore.
                    var allVettoreChangeTracking = ChangeTrackingPortingService.GetChangededTable<TabVettoriChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);

                    // Exposes the number of changed rows to the base class before any of them is
                    // processed.
                    this.ChangeTrackingTotaleModificheEntita = allVettoreChangeTracking.Count;

                    foreach (TabVettoriChangeTracking vettoreCT in allVettoreChangeTracking)
                    {
                        // Each changed row is wrapped in a new DueKeyWrapper whose only key is
                        // IdVettore. The row itself is passed along as the change-tracking entry.
                        ExecuteAction(tabellaDue, vettoreCT, new DueKeyWrapper() { IntKeys = new int[] { vettoreCT.IdVettore } });
                    }

                    // Only this branch returns the processed list; AllTables and any other type
                    // fall through to return null.
                    return allVettoreChangeTracking;

                case CloudPortingType.AllTables:

                    // A separate service instance is built here rather than using the field; both
                    // use the same option manager.
                    TabVettoriPortingService vettorePortingService = new TabVettoriPortingService(_optionManagerIdentifier);
                    // Picks the query configured for this table under AllTables_PortingTables. If
                    // no entry matches, or the configuration is null, the query is null and is
                    // passed on as such.
                    string vettoredQuery = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    var vettorIds = vettorePortingService.GetAllId(vettoredQuery);

                    foreach (var vettoreId in vettorIds)
                    {
                        // Every id is sent with a synthetic change entry whose
                        // SYS_CHANGE_OPERATION is "U", the update code of SQL Server change
                        // tracking.
                        ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, vettoreId);
                    }

                    break;

            }

            return null;
        }

        /// <summary>
        /// Creates the subject, then makes sure its address exists in the cloud: it searches by
        /// link key and then posts or puts accordingly.
        /// </summary>
        private void InserisciVettore(DueKeyWrapper dueKeyWrapper, SoggettoDtoSaveObject soggettoDtoSaveObject)
        {
            RestSharp.RestRequest requestInsert = new RestSharp.RestRequest($"/api/Soggetti/Clienti", RestSharp.Method.POST)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            requestInsert.AddBody(soggettoDtoSaveObject.SoggettoDtoSave);
            SoggettoDto soggettoDto = base.SendRequest<SoggettoDto>(requestInsert, dueKeyWrapper);

            // Only a response with an Id is written back. The id is set on the wrapper before
            // AggiornaIdCloudDue so the local record receives it, and it is linked into the
            // address payload. Otherwise the address object keeps whatever SoggettoId it already
            // had.
            if (soggettoDto != null && soggettoDto.Id != null)
            {
                dueKeyWrapper.IdCloud = soggettoDto.Id.Value;
                _vettorePortingService.AggiornaIdCloudDue(dueKeyWrapper);
                soggettoDtoSaveObject.SoggettoIndirizzoDtoSave.SoggettoId = soggettoDto.Id.Value;
            }

            RestSharp.RestRequest requestIndirizzo = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // The address filter compares ChiaveRaccordo to the same formatted link key used for
            // the subject, wrapped in single quotes.
            requestIndirizzo.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_vettorePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])}')", ParameterType.QueryString);

            QueryResultDto<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto> indirizzoDtoQr = base.SendRequestForQueryResult<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto>(requestIndirizzo, dueKeyWrapper);

            // A null result, an empty item list and a first item without Id all count as "no
            // address yet" and lead to an insert.
            if (indirizzoDtoQr is null || indirizzoDtoQr.Items?.FirstOrDefault()?.Id is null)
            {
                RestSharp.RestRequest requestIndirizzoInsert = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.POST)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                requestIndirizzoInsert.AddBody(soggettoDtoSaveObject.SoggettoIndirizzoDtoSave);
                base.SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto>(requestIndirizzoInsert, dueKeyWrapper);
            }
            else
            {
                RestSharp.RestRequest requestIndirizzoUpdate = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.PUT)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                // The existing address is targeted by its Id in the query string. Its body is the
                // first item returned by the search, not the freshly built
                // SoggettoIndirizzoDtoSave.
                requestIndirizzoUpdate.AddParameter("id", indirizzoDtoQr?.Items?.FirstOrDefault()?.Id, ParameterType.QueryString);
                requestIndirizzoUpdate.AddBody(indirizzoDtoQr?.Items?.FirstOrDefault());
                base.SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto>(requestIndirizzoUpdate, dueKeyWrapper);
            }
        }

        /// <summary>
        /// Mirrors InserisciVettore but updates the subject at Soggetti/Clienti/{idCloud}. The
        /// response is not read, and no id is written back.
        /// </summary>
        private void AggiornaVettore(DueKeyWrapper dueKeyWrapper, long? idCloud, SoggettoDtoSaveObject soggettoDtoSaveObject)
        {
            RestSharp.RestRequest requestUpdate = new RestSharp.RestRequest($"/api/Soggetti/Clienti/{idCloud}", RestSharp.Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            requestUpdate.AddBody(soggettoDtoSaveObject.SoggettoDtoSave);
            // Sent before the address lookup, so the subject is updated even if the address step
            // later fails.
            base.SendRequest<SoggettoDto>(requestUpdate, dueKeyWrapper);

            RestSharp.RestRequest requestIndirizzo = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            requestIndirizzo.AddOrUpdateParameter("$filter", $"ChiaveRaccordo EqualTo ('{string.Format(_vettorePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0])}')", ParameterType.QueryString);

            QueryResultDto<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto> indirizzoDtoQr = base.SendRequestForQueryResult<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto>(requestIndirizzo, dueKeyWrapper);

            // Same insert-or-update choice for the address as in InserisciVettore. The insert uses
            // SoggettoIndirizzoDtoSave as it came from FromDbToDtoUpdate, without setting
            // SoggettoId here.
            if (indirizzoDtoQr is null || indirizzoDtoQr.Items?.FirstOrDefault()?.Id is null)
            {
                RestSharp.RestRequest requestIndirizzoInsert = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.POST)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                requestIndirizzoInsert.AddBody(soggettoDtoSaveObject.SoggettoIndirizzoDtoSave);
                base.SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto>(requestIndirizzoInsert, dueKeyWrapper);
            }
            else
            {
                RestSharp.RestRequest requestIndirizzoUpdate = new RestSharp.RestRequest($"/api/SoggettiIndirizzi", RestSharp.Method.PUT)
                {
                    RequestFormat = RestSharp.DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
                requestIndirizzoUpdate.AddParameter("id", indirizzoDtoQr?.Items?.FirstOrDefault()?.Id, ParameterType.QueryString);
                requestIndirizzoUpdate.AddBody(indirizzoDtoQr?.Items?.FirstOrDefault());
                base.SendRequest<VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo.SoggettoIndirizzoDto>(requestIndirizzoUpdate, dueKeyWrapper);
            }
        }
    }
}
