/*
 * Declares the stock movement document service, which adds to the document header contract one
 * call that recalculates totals for a movement given by id.
 */
namespace VelroVel.Cloud.Core.Services.Documenti.MovimentoMagazzino
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

using VelroVel.Cloud.Core.Entities.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IMovimentoMagazzinoService : IBaseTestataDocumentoService<MovimentoMagazzino>
    {
        /// <summary>
        /// Returns no value, unlike the inherited AggiornaTotaliTestataAsync, which returns a
        /// TotaliTestataDocumentoObject.
        /// </summary>
        Task AggiornaTotaliMovimentoMagazzinoAsync(long movimentoMagazzinoId);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
