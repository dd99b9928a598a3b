/*
 * Uploads rows of a local table to the cloud StagioniPeriodi REST resource. ExecutePorting has two
 * modes. In change tracking it reads the tracked rows and passes each one's Stagione_Periodicita
 * code, as the string key, to the base class ExecuteAction. In a full upload it passes every id
 * from GetAllId to ExecuteAction with operation "U". ExecutePost, ExecutePut and ExecuteDelete
 * build RestSharp JSON requests with a 120000 ms timeout, and they rely on
 * TabStagionePeriodicitaPortingService to build DTOs from local rows and to read and store the
 * cloud id. ExecutePut falls back to ExecutePost when no cloud id can be found.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.StagionePeriodo;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    /// <summary>
    /// Sends tracked changes to StagioniPeriodi keyed by the string code, and, in the full upload,
    /// every local record.
    /// </summary>
    public class TabStagionePeriodicitaPortingRestService : PortingUploadRestService
    {
        #region variabili

        /// <summary>
        /// Built once in the constructor from the same option identifier the base class gets. It
        /// supplies the insert and update DTOs, the locally stored cloud id and the ChiaveRaccordo
        /// format used by the request methods.
        /// </summary>
        private readonly TabStagionePeriodicitaPortingService
            _tabStagionePeriodicitaPortingService;

        #endregion

        #region costruttore

        public TabStagionePeriodicitaPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) :
            base(inizializzazioneServiceInstance, optionManagerIdentifier)
        {
            _tabStagionePeriodicitaPortingService =
                new TabStagionePeriodicitaPortingService(optionManagerIdentifier);
        }

        #endregion

        #region metodi porting

        public override object ExecutePorting(
            string tabellaDue,
            CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case CloudPortingType.ChangeTracking:
                    var changeTrackings = ChangeTrackingPortingService.GetChangededTable<TabStagionePeriodicitaChangeTracking>(
                        tabellaDue, CloudPortingType.ChangeTracking);

                    // Puts the number of tracked changes in the base class property before any of
                    // them is processed.
                    ChangeTrackingTotaleModificheEntita = changeTrackings.Count;

                    foreach (var e in changeTrackings)
                    {
                        // Each change is keyed only by its string code. The null-conditional e?.
                        // gives a null StringKey for a null entry instead of throwing at this
                        // point.
                        this.ExecuteAction(tabellaDue, e, new DueKeyWrapper() { StringKey = e?.Stagione_Periodicita });
                    }

                    return changeTrackings;

                case CloudPortingType.AllTables:
                    var api = new TabStagionePeriodicitaPortingService(_optionManagerIdentifier);
                    // Takes the optional query of the first AllTables_PortingTables entry whose
                    // TabellaDUE equals tabellaDue. A missing config, table list or match gives
                    // null, and that null is passed to GetAllId as it is.
                    var query = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?
                        .FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query;

                    foreach (var id in api.GetAllId(query))
                    {
                        // Each local id is paired with a change-tracking row made on the spot
                        // whose only set field is the operation "U".
                        this.ExecuteAction(tabellaDue, new BaseChangeTracking() { SYS_CHANGE_OPERATION = "U" }, id);
                    }

                    break;
            }

            // The full upload branch always returns null, not the list it walked.
            return null;
        }

        public override bool ExecutePost(
            DueKeyWrapper dueKeyWrapper)
        {
            // Builds the insert DTO from the local row that the wrapper's key points to.
            var stagionePeriodoDtoSave = _tabStagionePeriodicitaPortingService?.FromDbToDtoInsert(dueKeyWrapper);

            var request = new RestRequest("/api/StagioniPeriodi", Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            request.AddBody(stagionePeriodoDtoSave);

            var stagioneDto = SendRequest<StagionePeriodoDto>(request, dueKeyWrapper);

            // When the cloud answers with an id, it is put on the wrapper so that
            // AggiornaIdCloudDue can store it against the local row.
            if (stagioneDto != null)
            {
                if (stagioneDto.Id != null)
                {
                    dueKeyWrapper.IdCloud = stagioneDto.Id.Value;
                    _tabStagionePeriodicitaPortingService.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Returns true whether or not an id came back.
            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // The cloud id is resolved in this order: the locally stored id, then a cloud search
            // by code, and a fresh POST only when both give nothing.
            var id = _tabStagionePeriodicitaPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (id == null)
            {
                // Searches the cloud by code. For a StringKey of EST the filter is Codice EqualTo
                // ('EST').
                id = RecuperaIdCloudOnline<StagionePeriodoDto>(dueKeyWrapper, "StagioniPeriodi", "", $"Codice EqualTo ('{dueKeyWrapper.StringKey}')");

                if (id == null)
                {
                    return this.ExecutePost(dueKeyWrapper);
                }
                else
                {
                    // The record exists in the cloud but was not linked locally, so
                    // AggiornaIdCloudDue is called before the update goes on.
                    _tabStagionePeriodicitaPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }
            }

            // Fetches the current cloud record first, because FromDbToDtoUpdate builds the update
            // DTO from both the wrapper and this record.
            var request = new RestRequest($"/api/StagioniPeriodi/{id}", Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            var stagionePeriodoDto = this.SendRequest<StagionePeriodoDto>(request, dueKeyWrapper);

            /* prendo i dati da sistemare */
            var stagionePeriodoDtoSave = _tabStagionePeriodicitaPortingService
                .FromDbToDtoUpdate(dueKeyWrapper, stagionePeriodoDto);

            /* update */
            request = new RestRequest($"/api/StagioniPeriodi", Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The path carries no id. The id goes as a query string parameter instead, e.g.
            // /api/StagioniPeriodi?id=42.
            request.AddParameter("id", id, ParameterType.QueryString);
            request.AddBody(stagionePeriodoDtoSave);

            this.SendRequest<StagionePeriodoDto>(request, dueKeyWrapper);

            // The PUT response is not read, and the method returns true.
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            string codice = dueKeyWrapper?.StringKey;

            var request = new RestRequest($"/api/StagioniPeriodi", Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The delete key is the ChiaveRaccordo format with its placeholder filled by the
            // string code. A null code is formatted as an empty string.
            request.AddParameter("chiaveRaccordo",
                string.Format(_tabStagionePeriodicitaPortingService.ChiaveRaccordo, codice),
                ParameterType.QueryString);

            this.SendRequest(request, dueKeyWrapper);
        }

        #endregion
    }
}
