using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.Importo;

namespace VelroVel.Cloud.Core.Services.Importo
{
    /// <summary>
    /// Computes amounts with and without VAT. It does not derive from IBaseService, unlike the
    /// other services here.
    /// </summary>
    public interface IImportoService
    {
        /// <summary>
        /// Calcola l'importo ivato ed imponibile partendo sia dalla quantità (approssimata se decimale) e sia dalla quantità decimale
        /// </summary>
        /// <param name="importoObject"></param>
        /// <returns></returns>
        Task<ImportoCalcolatoObject> CalcolaAsync(ImportoObject importoObject);

        /// <summary>
        /// Parses a text string of discounts into a list of decimal values, one per discount.
        /// </summary>
        List<decimal> GetScontiFromString(string sconti);
    }
}
