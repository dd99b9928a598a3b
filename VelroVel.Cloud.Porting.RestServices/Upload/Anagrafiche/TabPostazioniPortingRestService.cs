/*
 * Synchronises local Postazioni rows with the cloud REST API. Records reach the inherited
 * ExecuteAction in one of two ways: from the change tracking list, each keyed by its ID, or from a
 * configured full-table query, each sent as an update. The handlers then call the Postazioni
 * endpoints. A post creates the record and stores the returned cloud id. A put resolves the cloud
 * id, locally first and then online, reads the current cloud record and sends a merged DTO,
 * falling back to a post when no id exists. A delete addresses the record by its link key.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Postazione;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using RestSharp;
using RestSharp.Deserializers;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class TabPostazioniPortingRestService : PortingUploadRestService
    {
        /// <summary>
        /// Shared by every handler for row-to-DTO mapping, the ChiaveRaccordo format and reading or
        /// storing the cloud id linked to a local key.
        /// </summary>
        private readonly TabPostazioniPortingService _tabPostazioniPortingService;
        
        
        public TabPostazioniPortingRestService(InizializzazioneService inizializzazioneServiceInstance,
            OptionManagerIdentifier optionManagerIdentifier) : base(inizializzazioneServiceInstance,
            optionManagerIdentifier)
        {
            _tabPostazioniPortingService =  new TabPostazioniPortingService(optionManagerIdentifier);
        }

        public override object ExecutePorting(string tabellaDue,
            Core.FwkEnumeratori.CloudPortingType cloudPortingType)
        {
            switch (cloudPortingType)
            {
                case Core.FwkEnumeratori.CloudPortingType.ChangeTracking:
                    // Change tracking decides which rows are sent; each one is wrapped with its ID
                    // as the only integer key, the form that later handlers expect at index 0.
                    List<TabPostazioniChangeTracking> dueChangedTableList =
                        ChangeTrackingPortingService.GetChangededTable<TabPostazioniChangeTracking>(tabellaDue,
                            Core.FwkEnumeratori.CloudPortingType.ChangeTracking);
                    // Set from the full list before the loop, so it reflects every change found,
                    // not just the ones handled.
                    ChangeTrackingTotaleModificheEntita = dueChangedTableList.Count;

                    foreach (var itemDb in dueChangedTableList)
                        ExecuteAction(tabellaDue, itemDb,
                            new DueKeyWrapper()
                            {
                                IntKeys = new[] {itemDb.ID}
                            }
                        );
                    return dueChangedTableList;

                case Core.FwkEnumeratori.CloudPortingType.AllTables:
                    // A fresh service instance lists the ids for the full upload, separate from
                    // the field used by the per-record handlers.
                    var tabPostazioniPortingServiceAggiornamento =
                        new TabPostazioniPortingService(_optionManagerIdentifier);
                    
                    // The query is taken from the configured entry whose TabellaDUE equals the
                    // table name; if the option manager or its table config is null, the query is
                    // null.
                    string agg = _optionManagerIdentifier?.TableConfig
                        ?.AllTables_PortingTables.FirstOrDefault(x => x.TabellaDUE == tabellaDue).Query;
                    var lokey1 = tabPostazioniPortingServiceAggiornamento.GetAllId(agg);
                    // Each listed id is passed with operation "U", so every row in the table goes
                    // through the update path.
                    foreach (var dueKeyWrapper in lokey1)
                        ExecuteAction(tabellaDue, new BaseChangeTracking()
                        {
                            SYS_CHANGE_OPERATION = "U"
                        }, dueKeyWrapper);
                    // The full upload returns nothing, as does any porting type not matched above.
                    return null;
            }

            return null;
        }


        /// <summary>
        /// Sends the local row as a new cloud record and links the two when the response carries an
        /// id.
        /// </summary>
        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
        {
            //trovo  il dto da mandare
            PostazioneDtoSave tPostazioneDto = _tabPostazioniPortingService.FromDbToDtoInsert(dueKeyWrapper, null);

            //construisco la richiesta.

            RestRequest request = new RestRequest
            (
                $"/api/Postazioni",
                Method.POST)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };
            // The DTO comes from FromDbToDtoInsert with a null cloud DTO, since no cloud record
            // exists yet.
            request.AddJsonBody(tPostazioneDto);

            // The timeout set above is 120 times ParamTimeoutWrapper; with a value of 500 the
            // request waits up to 60000 ms.
            PostazioneDto res = SendRequest<PostazioneDto>(request, dueKeyWrapper);
            // Without a response or an id, nothing is stored, yet true is still returned.
            if (res != null)
                if (res.Id.HasValue)
                {
                    dueKeyWrapper.IdCloud = res.Id.Value;
                    _tabPostazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
                }

            return true;
        }

        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            // A cloud id already stored locally avoids a lookup on the server.
            long? idCloud = _tabPostazioniPortingService.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);

            if (!idCloud.HasValue)
            {
                // The online lookup searches Postazioni by link key, made by formatting
                // ChiaveRaccordo with the first integer key.
                idCloud = RecuperaIdCloudOnline<PostazioneDto>(dueKeyWrapper,
                    "Postazioni",
                    string.Format(_tabPostazioniPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));

                // When the server has no match either, the record is created through ExecutePost,
                // and its result becomes this method's result.
                if (!idCloud.HasValue)
                    return ExecutePost(dueKeyWrapper);

                //aggiorno chiave
                _tabPostazioniPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
            }


            RestRequest request = new RestRequest
            (
                $"/api/Postazioni/{idCloud}",
                Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The existing cloud record is read first so the update DTO can start from the
            // server's current values.
            PostazioneDto tPostazioneDto = SendRequest<PostazioneDto>(request, dueKeyWrapper);
            PostazioneDtoSave put = _tabPostazioniPortingService?.FromDbToDtoUpdate(dueKeyWrapper, tPostazioneDto);

            request = new RestRequest
            (
                "/api/Postazioni",
                Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The id travels in the query string and the merged DTO in the JSON body.
            request.AddParameter("id", idCloud, ParameterType.QueryString);
            request.AddJsonBody(put);
            // The response is ignored, and the method returns true regardless.
            SendRequest<PostazioneDto>(request, dueKeyWrapper);
            return true;
        }

        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            // Only IntKeys[0] is used; an empty key array throws before any request is built.
            int intKey = dueKeyWrapper.IntKeys[0];

            RestRequest request = new RestRequest
            (
                $"/api/Postazioni",
                Method.DELETE)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120 * ParamTimeoutWrapper,
                JsonSerializer = NewtonsoftJsonSerializer.Default
            };

            // The delete is matched on the server by link key, so it needs no cloud id lookup or
            // local update.
            request.AddParameter("chiaveRaccordo",
                string.Format(_tabPostazioniPortingService.ChiaveRaccordo, intKey),
                ParameterType.QueryString);

            SendRequest(request, dueKeyWrapper);
        }
    }
}
