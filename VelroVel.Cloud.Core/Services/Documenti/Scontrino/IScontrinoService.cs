namespace VelroVel.Cloud.Core.Services.Documenti.Scontrino
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Dto.Documenti.Scontrino;
    using VelroVel.Cloud.Core.Entities.Documenti.Scontrino;
    using VelroVel.Cloud.Core.Object;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IScontrinoService : IBaseTestataDocumentoService<Scontrino>
    {
        /// <summary>
        /// Reads the sale receipt by guid without the company filter.
        /// </summary>
        Task<ScontrinoSmartDto> GetScontrinoSmartGestionaleNoAziendaAsync(string guidScontrino);

        /// <summary>
        /// Importazione dei documenti di vendita al dettaglio da file CSV
        /// </summary>
        /// <param name="scontrinoCsvObject">File in formato CSV da analizzare convertito in object</param>
        /// <returns>Data per il download del CSV da caricare</returns>
        Task<ScontrinoCsvResponseObject> ImportScontrinoCsvAsync(List<ScontrinoCsvObject> scontrinoCsvObject);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
