using System.Collections.Generic;
using RestSharp;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Imposta;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.ChangeTracking;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Il piano di controllo del cloud per il download.
    /// </summary>
    public class BootstrapPortingDownloadRestService : BaseBootstrapPortingRestService
    {
        public BootstrapPortingDownloadRestService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        #region Stato download
        /// <summary>
        /// La versione corrente del change tracking del database cloud.
        /// </summary>
        public long? GetChangeTrackingCurrentVersion()
        {
            return SendSimpleRequest<long?>(NuovaRichiestaCloudPorting("ChangeTrackingCurrentVersion", Method.GET));
        }

        /// <summary>
        /// Le entità del cloud cambiate dopo la versione data, ciascuna con l'operazione e la versione della modifica.
        /// </summary>
        public List<ChangeTrackingChangedTableObject> GetChangeTrackingChangedTables(long? changeTrackingLastVersion)
        {
            var request = NuovaRichiestaCloudPorting("ChangeTrackingChangedTables", Method.GET);
            request.AddParameter("changeTrackingLastVersion", changeTrackingLastVersion, ParameterType.QueryString);
            return SendSimpleRequest<List<ChangeTrackingChangedTableObject>>(request) ?? new List<ChangeTrackingChangedTableObject>();
        }

        /// <summary>
        /// L'errore del download, con la versione del change tracking a cui è arrivato.
        /// </summary>
        public void VelroVelCloudPortingDownloadLastErrorUpdate(string errore, long? changeTrackingDownloadLastProcessedVersion)
        {
            var request = NuovaRichiestaCloudPorting("DownloadLastError", Method.PUT);
            request.AddParameter("changeTrackingDownloadLastProcessedVersion", changeTrackingDownloadLastProcessedVersion, ParameterType.QueryString);
            request.AddJsonBody(errore);
            SendRequest(request, null);
        }

        public void VelroVelCloudPortingDownloadLastErrorReset(long? changeTrackingDownloadLastProcessedVersion)
        {
            VelroVelCloudPortingDownloadLastErrorUpdate(null, changeTrackingDownloadLastProcessedVersion);
        }
        #endregion

        #region Anagrafiche dell'azienda radice
        // L'azienda radice del client la conosce il server.
        public List<ValutaDto> GetAllValutaDtoFromAziendaRoot() => GetListaCloudPorting<ValutaDto>("AllValutaDtoFromAziendaRoot");

        public List<ImpostaDto> GetAllImpostaDtoFromAziendaRoot() => GetListaCloudPorting<ImpostaDto>("AllImpostaDtoFromAziendaRoot");

        public List<UnitaMisuraDto> GetAllUnitaMisuraDtoFromAziendaRoot() => GetListaCloudPorting<UnitaMisuraDto>("AllUnitaMisuraDtoFromAziendaRoot");

        public List<CausaleDocumentoDto> GetAllCausaleDocumentoDtoFromAziendaRoot() => GetListaCloudPorting<CausaleDocumentoDto>("AllCausaleDocumentoDtoFromAziendaRoot");
        #endregion
    }
}
