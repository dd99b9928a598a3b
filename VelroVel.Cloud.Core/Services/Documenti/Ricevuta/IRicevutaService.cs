/*
 * Declares the ricevuta document service, which adds to the document header contract one lookup
 * that returns a RicevutaSmartDto.
 */
namespace VelroVel.Cloud.Core.Services.Documenti.Ricevuta
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

    using VelroVel.Cloud.Core.Dto.Documenti.Ricevuta;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IRicevutaService : IBaseTestataDocumentoService<Entities.Documenti.Ricevuta.Ricevuta>
    {
        /// <summary>
        /// Keyed by a string guid rather than the long id used by the inherited base service
        /// methods.
        /// </summary>
        Task<RicevutaSmartDto> GetRicevutaSmartGestionaleNoAziendaAsync(string guidRicevuta);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
