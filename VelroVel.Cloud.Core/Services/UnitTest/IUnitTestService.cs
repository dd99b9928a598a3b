/*
 * Defines unit-test helpers: a database initialization step, a check on whether the test database
 * may be used, and lookups that fetch seed entities by code strings.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Fidelity;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.UnitTest
{
    public interface IUnitTestService
    {
        Task InizializzaDatabaseAsync();

        /// <summary>
        /// Synchronous and void, unlike every other member, so its outcome can surface only through
        /// side effects such as an exception.
        /// </summary>
        void CheckUnitTestDbAllowed();
        /// <summary>
        /// Takes no code argument, unlike the other lookups.
        /// </summary>
        Task<Valuta> GetValutaEuroAsync();
        Task<Prodotto> GetProdottoFromCodiceArticoloAsync(string codiceArticolo);
        Task<Reparto> GetRepartoFromCodiceAsync(string codiceReparto);
        Task<Articolo> GetArticoloFromCodiceAsync(string codiceArticolo);
        Task<Categoria> GetCategoriaFromCodiceAsync(string codiceCategoria);
        Task<FidelityIniziativa> GetFidelityIniziativaFromCodiceAsync(string codiceIniziativa);
        Task<FidelityTipoTransazione> GetFidelityTipoTransazioneFromCodiceAsync(string codiceTipoTransazione);
        Task<Entities.Fidelity.Fidelity> GetFidelityFromCodiceAsync(string codiceFidelity);
        Task<Magazzino> GetMagazzinoFromCodiceAsync(string codiceMagazzino);

        Task<FidelityRegola> GetFidelityRegolaFromCodiceAsync(string codiceFidelityRegola);

        Task<FidelityTipoMontante> GetFidelityTipoMontanteFromCodiceAsync(string codiceFidelityTipoMontante);
    }
}
