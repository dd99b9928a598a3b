namespace VelroVel.Cloud.Core.Services.Documenti.Preconto
{

#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

    using VelroVel.Cloud.Core.Dto.Documenti.Preconto;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IPrecontoService : IBaseTestataDocumentoService<Entities.Documenti.Preconto.Preconto>
    {
        /// <summary>
        /// Reads the pre-bill by guid without the company filter.
        /// </summary>
        Task<PrecontoSmartDto> GetPrecontoSmartGestionaleNoAziendaAsync(string guidPreconto);
    }
}
