namespace VelroVel.Cloud.Core.Services.Documenti.Fattura
{
    #pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

    using VelroVel.Cloud.Core.Dto.Documenti.Fattura;
    using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
    using VelroVel.Cloud.Core.Object;
    using VelroVel.Cloud.Core.Object.FatturaElettronica;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
   
    public interface IFatturaService : IBaseTestataDocumentoService<Entities.Documenti.Fattura.Fattura>
    {
        /// <summary>
        /// Reads by guid without the company filter, unlike the usual company-scoped reads.
        /// </summary>
        Task<FatturaSmartDto> GetFatturaSmartGestionaleNoAziendaAsync(string guidFattura);

        /// <summary>
        /// Per ricavare l'importo delle spese di trasporto
        /// </summary>
        /// <param name="soggettoId">Id soggetto</param>
        /// <param name="pagamentoId">Id pagamento</param>
        /// <returns>Ritorna l'oggetto contenente l'importo delle spese di trasporto</returns>
        Task<SpeseObject> GetSpeseTrasportoAsync(long soggettoId, long? pagamentoId);

        /// <summary>
        /// Marks every payment of the invoice as still to be paid.
        /// </summary>
        Task ImpostaTuttiPagamentiFatturaDaSaldareAsync(long fatturaId);

        /// <summary>
        /// The guid lets the caller follow progress; one result is returned per invoice.
        /// </summary>
        Task<List<GeneraFatturaElettronicaResultObject>> GeneraXmlFatturaElettronicaAsync(List<long> fattureDaGenerareIds, string guidStatusCheck, bool isInvioFatturaElettronica);

        Task<List<InvioFatturaAttivaResponseObject>> InviaFattureElettronicheTramiteProviderAsync(List<long> fattureDaInviareIds, string guidStatusCheck);

        /// <summary>
        /// Checks the provider for the state of invoices from the last 10 days by default.
        /// </summary>
        Task<List<StatoFatturaAttivaResponseObject>> StatoFattureElettronicheTramiteProviderAsync(int giorni = 10);
    }

#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
