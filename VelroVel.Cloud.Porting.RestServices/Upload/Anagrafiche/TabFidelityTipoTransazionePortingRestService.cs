/*
 * Sends rows of the local fidelity transaction-type table to the /api/FidelitiesTipiTransazioni
 * REST endpoint, where it creates, updates or deletes the matching cloud record. ExecutePorting
 * collects the rows to send, either from change tracking or from a configured query over all ids,
 * and passes each one to ExecuteAction with a DueKeyWrapper key. Before sending, Post and Put
 * build a DTO through the porting service and let GestisciDatiStandard intercept twelve standard
 * link keys. Those keys are bound to cloud records already listed in _optionManagerIdentifier
 * instead of being sent. Local rows and cloud ids are tied together by setting IdCloud on the
 * wrapper and then calling AggiornaIdCloudDue.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Init;
using RestSharp;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Upload REST service for a single table. Every request it builds uses JSON, a 120_000 ms (120
    /// second) RestSharp timeout and the Newtonsoft serializer.
    /// </summary>
    public class TabFidelityTipoTransazionePortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Handles the local side of the table: it builds insert and update DTOs and looks up and
        /// stores cloud ids. The constructor creates it once per instance from the same option
        /// identifier.
        /// </summary>
        private readonly TabFidelityTipoTransazionePortingService _tabFidelityTipoTransazionePortingService;

        public TabFidelityTipoTransazionePortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabFidelityTipoTransazionePortingService = new TabFidelityTipoTransazionePortingService(optionManagerIdentifier);
        }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert DTO from the local row that the wrapper's keys identify.
            var fidelityTipoTransazioneDtoSave = _tabFidelityTipoTransazionePortingService?.FromDbToDtoInsert(dueKeyWrapper);
            // If a standard link key is found and bound to its predefined cloud record, no POST is
            // sent and the insert still counts as handled.
            if (GestisciDatiStandard(dueKeyWrapper, fidelityTipoTransazioneDtoSave))
            {
                return true;
            }

            var request = new RestRequest("/api/FidelitiesTipiTransazioni", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddJsonBody(fidelityTipoTransazioneDtoSave);

            // The response is read as the created DTO, and its Id is the new cloud id.
            var fidelityTipoTransazioneDto = SendRequest<FidelityTipoTransazioneDto>(request, dueKeyWrapper);

            //Aggiorno l'ID Cloud
            if (fidelityTipoTransazioneDto is not { Id: { } })
            {
                // Without a returned id there is no link to store. Every path of Post returns
                // true, whatever the response.
                return true;
            }

            // AggiornaIdCloudDue receives only the wrapper, so IdCloud must be set on it first.
            dueKeyWrapper.IdCloud = fidelityTipoTransazioneDto.Id.Value;
            _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // First checks whether a cloud id is already stored locally for this row.
            var idCloud = _tabFidelityTipoTransazionePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
            if (idCloud == null)
            {
                // If there is no local link, asks the cloud for the record whose link key is the
                // service's ChiaveRaccordo format filled with the first int key. For example, ID 5
                // gives that format string with 5 substituted.
                idCloud = RecuperaIdCloudOnline<FidelityTipoTransazioneDto>(dueKeyWrapper, "FidelitiesTipiTransazioni",
                    string.Format(_tabFidelityTipoTransazionePortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                if (idCloud == null)
                {
                    // The record is not in the cloud yet, so the update becomes an insert. Put
                    // therefore returns true on every path as well.
                    return ExecutePost(dueKeyWrapper);
                }

                // Stores the link found online through the wrapper, the same way Post does after
                // creating a record.
                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }

            //Recupero la versione Cloud dell'entità da inviare al Server e uso questo oggetto per effettuare l'update su di esso.
            var requestGet = new RestRequest(string.Format("/api/FidelitiesTipiTransazioni/{0}", idCloud), Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var fidelityTipoTransazioneDtoFromCloud = SendRequest<FidelityTipoTransazioneDto>(requestGet, dueKeyWrapper);
            // Merges the local row with the cloud DTO just fetched to produce the PUT body.
            var fidelityTipoTransazioneSave = _tabFidelityTipoTransazionePortingService?.FromDbToDtoUpdate(dueKeyWrapper, fidelityTipoTransazioneDtoFromCloud);

            // If a standard link key resolves to its predefined cloud record, it is only bound
            // locally and no PUT is sent.
            if (GestisciDatiStandard(dueKeyWrapper, fidelityTipoTransazioneSave))
            {
                return true;
            }

            var request = new RestRequest("/api/FidelitiesTipiTransazioni", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The target cloud id goes in the id query parameter and the DTO in the body. The
            // response DTO is not used.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(fidelityTipoTransazioneSave);

            SendRequest<FidelityTipoTransazioneDto>(request, dueKeyWrapper);

            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Delete needs no cloud id, because the record is addressed by the link key built from
            // the first int key.
            var id = dueKeyWrapper.IntKeys[0];
            var request = new RestRequest("/api/FidelitiesTipiTransazioni", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120_000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            request.AddParameter("chiaveRaccordo", string.Format(_tabFidelityTipoTransazionePortingService.ChiaveRaccordo, id), ParameterType.QueryString);

            // Uses the non-generic SendRequest, and no result is read.
            SendRequest(request, dueKeyWrapper);
        }

        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {
            // When the Fidelity_MotoreCalcoloOnline option equals 1, the table is skipped entirely
            // and null is returned.
            if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1)
            {
                WriteDoubleLogInfo("Fidelity_MotoreCalcoloOnline => true ::: Non processo record tabFidelity_TipoTransazione.");
                return null;
            }

            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    // Fetches the change-tracked rows of the table and publishes their count in
                    // ChangeTrackingTotaleModificheEntita before any row is processed.
                    var dataSetChangeTrackingDatiStandard = ChangeTrackingPortingService.GetChangededTable<TabFidelityTipoTransazioneChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
                    ChangeTrackingTotaleModificheEntita = dataSetChangeTrackingDatiStandard.Count;

                    foreach (var datiStandard in dataSetChangeTrackingDatiStandard)
                    {
                        var tipoTransazione = tabellaDue;
                        var row = datiStandard;
                        // The row's ID becomes the only int key, so IntKeys[0] in Put and Delete
                        // refers to that ID.
                        var key = new DueKeyWrapper { IntKeys = new[] { datiStandard.ID }, CloudPortingType = CloudPortingType.ChangeTracking };
                        ExecuteAction(tipoTransazione, row, key);
                    }

                    // Only the change-tracking branch returns the rows. AllTables and any other
                    // porting type end with null.
                    return dataSetChangeTrackingDatiStandard;
                case CloudPortingType.AllTables:
                    var datiStandardPortingService = new TabFidelityTipoTransazionePortingService(_optionManagerIdentifier);
                    // The query comes from the AllTables config entry whose TabellaDUE equals the
                    // requested table name.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;

                    var ids = datiStandardPortingService.GetAllId(query);
                    foreach (var id in ids)
                    {
                        // Each item returned by GetAllId is used as the key, and every row is
                        // passed as an update by marking SYS_CHANGE_OPERATION as U.
                        ExecuteAction(tabellaDue, new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
            }

            return null;
        }

        #region Private Methods

        /// <summary>
        /// Returns true only when the DTO's link key is one of the twelve standard keys,
        /// tabFidelity_TipoTransazione.ID:1 through ID:12, and the predefined cloud record for that
        /// key is found among _optionManagerIdentifier.FidelityTipoTransazioneDto by its fixed
        /// Codice. In that case the wrapper gets that record's Id and the link is stored. For
        /// example, key ID:3 with a matching entry whose Id is 42 sets IdCloud to 42 and returns
        /// true, so the caller skips the HTTP request.
        /// </summary>
        private bool GestisciDatiStandard(DueKeyWrapper dueKeyWrapper, FidelityTipoTransazioneDtoSave fidelityTipoTransazioneDtoSave)
        {
            // The link key is read with ?., so a null DTO matches none of the keys and falls
            // through to false.
            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:1")
            {
                // ?. turns both a null identifier and a missing Codice entry into a null IdCloud.
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "BD05F1CD-BAAC-47B8-8956-598C0C32EE60")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    // If the predefined record is missing, returns false so that the caller sends
                    // its normal request for this row.
                    return false;
                }

                // Only reached when a predefined id was found, so the stored link always points to
                // that standard record.
                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:2")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "43C0104D-A190-48F6-986A-56C8EAC003A5")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:3")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "2FB40728-FDD4-4ED4-A72B-DE4E1AEF147E")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:4")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "776E1304-2C68-45F3-89F2-5846C9611ED1")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:5")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "0EEF5EFF-C6C7-4AB7-A97C-E14A1C4EE24B")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:6")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "28789EF8-1C26-409D-9545-A61B0608DAF0")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:7")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "2C504148-D5E4-41CD-A202-E3E7B90E515D")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:8")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "DB400243-6B6C-498A-9B5E-E3BF7D46A287")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:9")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "339E4961-A22B-46D2-AFD0-9D185AD8CC0B")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:10")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "BA388DDD-B037-4C5F-B7ED-A37E14D3804C")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:11")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "4A578317-E5D6-4671-8C44-98B395A7EECE")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            if (fidelityTipoTransazioneDtoSave?.ChiaveRaccordo == "tabFidelity_TipoTransazione.ID:12")
            {
                dueKeyWrapper.IdCloud = _optionManagerIdentifier?.FidelityTipoTransazioneDto.FirstOrDefault(x => x.Codice == "E38A7A91-D650-4BA7-9C99-DA2063342DB7")?.Id;
                if (dueKeyWrapper.IdCloud == null)
                {
                    return false;
                }

                _tabFidelityTipoTransazionePortingService?.AggiornaIdCloudDue(dueKeyWrapper);

                return true;
            }

            // Any other link key is an ordinary record, and the caller's POST or PUT handles it.
            return false;
        }
        #endregion
    }
}
