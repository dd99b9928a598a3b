/*
 * Declares the scontrino detail service on top of the document detail contract, adding three ways
 * to fill DM totals: for one date, for a date range, or with no date argument.
 */
namespace VelroVel.Cloud.Core.Services.Documenti.Scontrino
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Documenti.Scontrino;
    using VelroVel.Cloud.Core.Services.Base;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IScontrinoDettaglioService : IBaseDettaglioDocumentoService<ScontrinoDettaglio>
    {
        Task PopolaDMTotalePerDataAsync(DateTime dataElaborazione);
        Task PopolaDMTotaleAsync();
        /// <summary>
        /// dataDa and dataA are the two bounds of the range to process.
        /// </summary>
        Task PopolaDMTotalePerRangeDateAsync(DateTime dataDa, DateTime dataA);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
