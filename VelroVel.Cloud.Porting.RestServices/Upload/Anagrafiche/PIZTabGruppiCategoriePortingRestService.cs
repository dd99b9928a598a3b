/*
 * Uploads group-category records from a local table to the REST endpoint
 * /api/CategorieGruppi/Retail, one record per key wrapper. A private porting service builds the
 * request bodies from the database, looks up cloud ids and stores them locally. ExecutePorting
 * drives the work, either over rows reported by change tracking or over every id returned by a
 * configured query, and hands each one to ExecuteAction. ExecutePost and ExecutePut can call each
 * other. A POST that hits a unique-index conflict stores the returned id and continues as a PUT. A
 * PUT that finds no cloud id, either locally or online, continues as a POST.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class PIZTabGruppiCategoriePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Every operation in this class uses this service, cast each time to the generic
        /// BaseUploadPortingService, to build DTOs, read link keys and update the stored cloud-id
        /// mapping.
        /// </summary>
        private readonly PIZTabGruppiCategoriePortingService _pizTabGruppiCategoriePortingService;

        /// <summary>
        /// Nuova istanza del servizio
        /// </summary>
        public PIZTabGruppiCategoriePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            // Built from the same optionManagerIdentifier that is handed to the base class.
            _pizTabGruppiCategoriePortingService = new PIZTabGruppiCategoriePortingService(optionManagerIdentifier);
        }

        /// <see cref="PortingUploadRestService.ExecuteGet"/>
        public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
        {
            // Reading a single record is not offered by this service, so any call fails with
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <see cref="PortingUploadRestService.ExecutePost"/>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert body from the local row identified by the wrapper. No cloud record
            // is passed in, unlike the update path, which passes in the fetched record.
            var categoriaGruppoDtoSave = (_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.FromDbToDtoInsert(dueKeyWrapper, null);

            // The timeout is in milliseconds, so 120000 is two minutes. Every request in this
            // class uses the same format, timeout and serializer.
            var restRequest = new RestRequest("/api/CategorieGruppi/Retail", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequest.AddJsonBody(categoriaGruppoDtoSave);
            // This call is used instead of SendRequest because the envelope's result_code and data
            // are inspected below.
            var result = SendRequestForApiResponse<CategoriaGruppoDto>(restRequest, dueKeyWrapper);

            // An IndexUnique code is handled as a record that already exists on the server. The
            // existing id is taken from the response, stored locally, and the local data is then
            // sent as an update.
            if (result?.result_code == "IndexUnique")
            {
                // A conflict that carries no id cannot be matched to a server record, so it is
                // raised as an FwkException.
                if (result == null || result.data == null || !result.data.Id.HasValue)
                    throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
                else
                {
                    // The checks on the previous branch ensure that Id has a value at this point.
                    dueKeyWrapper.IdCloud = (result == null ? null : result.data == null ? null : result.data.Id).Value;
                    (_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.AggiornaIdCloudDue(dueKeyWrapper);

                    // The id is stored before this call, so the update targets the record that
                    // caused the conflict.
                    ExecutePut(dueKeyWrapper);
                }

                return true;
            }

            // On a normal insert, a returned id is stored locally. If no id comes back, nothing is
            // stored, but the method still returns true.
            if (result != null && result.data != null && result.data.Id.HasValue)
            {
                dueKeyWrapper.IdCloud = (result == null ? null : result.data == null ? null : result.data.Id).Value;
                (_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            return true;
        }

        /// <see cref="PortingUploadRestService.ExecutePut"/>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is looked up in this order: the local mapping, then an online search by
            // link key, then falling back to an insert.
            var idCloud = (_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (!idCloud.HasValue)
            {
                // ChiaveRaccordo is a format string whose {0} placeholder is filled with the first
                // integer key. For key 42, the placeholder becomes "42".
                idCloud = RecuperaIdCloudOnline<CategoriaGruppoDto>(dueKeyWrapper, "CategorieGruppi/Retail",
                                string.Format((_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);
                else
                    (_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.AggiornaIdCloudDue(dueKeyWrapper);
            }


            var restRequestGet = new RestSharp.RestRequest($"/api/CategorieGruppi/Retail/{idCloud}", RestSharp.Method.GET)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            // The current cloud record is fetched first so that FromDbToDtoUpdate can combine it
            // with the local data when building the PUT body.
            var result = SendRequest<CategoriaGruppoDto>(restRequestGet, dueKeyWrapper);

            var categoriaGruppoDtoSave = (_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.FromDbToDtoUpdate(dueKeyWrapper, result);

            var restRequestUpdate = new RestSharp.RestRequest($"/api/CategorieGruppi/Retail/{idCloud}", RestSharp.Method.PUT)
            {
                RequestFormat = RestSharp.DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequestUpdate.AddJsonBody(categoriaGruppoDtoSave);
            // The response is not used. The method returns true whenever neither request throws.
            SendRequest<CategoriaGruppoDto>(restRequestUpdate, dueKeyWrapper);

            return true;
        }

        /// <see cref="PortingUploadRestService.ExecuteDelete"/>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first integer key is used. The delete sends the link key in the query
            // string rather than a cloud id, so it does not rely on a stored mapping.
            var intKeys = dueKeyWrapper.IntKeys[0];

            var restRequest = new RestRequest($"/api/CategorieGruppi/Retail", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default,
            };
            restRequest.AddParameter("chiaveRaccordo", string.Format((_pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>)?.ChiaveRaccordo, intKeys), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <see cref="PortingUploadRestService.ExecutePorting"/>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                // Each changed row becomes a single-key wrapper built from its id. The count is
                // stored in ChangeTrackingTotaleModificheEntita before processing starts, and the
                // list is returned to the caller.
                case CloudPortingType.ChangeTracking:
                    {
                        List<PIZTabGruppiCategorieChangeTracking> changedList = ChangeTrackingPortingService.GetChangededTable<PIZTabGruppiCategorieChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                        ChangeTrackingTotaleModificheEntita = changedList.Count;
                        foreach (PIZTabGruppiCategorieChangeTracking intKeys in changedList)
                        {
                            ExecuteAction(tabellaDue, intKeys, new DueKeyWrapper { IntKeys = new int[] { intKeys.id } });
                        }

                        return changedList;
                    }

                case CloudPortingType.AllTables:
                    {
                        PIZTabGruppiCategoriePortingService pizTabGruppiCategoriePortingService = new PIZTabGruppiCategoriePortingService(_optionManagerIdentifier);
                        // Takes the query from the configuration entry whose TabellaDUE matches
                        // the table name. GetAllId then returns the ids to process.
                        string query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                        foreach (var id in (pizTabGruppiCategoriePortingService as BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>).GetAllId(query))
                        {
                            // Every id from the full-table pass is treated as an update change,
                            // marked "U".
                            ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                        }

                        break;
                    }
            }

            // AllTables, and any type not handled above, return null. Only change tracking returns
            // its list.
            return null;
        }
    }
}
