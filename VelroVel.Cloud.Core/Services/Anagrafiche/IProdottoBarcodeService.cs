/*
 * Declares a ProdottoBarcode service whose lookup takes any number of input objects and returns
 * one page of results. By default that is page 1, holding 20 items.
 */
using System.Collections.Generic;

using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IProdottoBarcodeService : IBaseAziendaService<ProdottoBarcode>
    {
        Task<List<ProdottoBarcode>> GetProdottoBarcodeFromCodice_e_BarcodeArticoloAsync(IEnumerable<ProdottoBarcodeInputObject> prodottoBarcodeInputObjects, int page = 1, int pageSize = 20);
    }
}
