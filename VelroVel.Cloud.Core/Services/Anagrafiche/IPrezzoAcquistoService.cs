/*
 * Declares a PrezzoAcquisto service whose lookup requires article ids. The generic-product and
 * supplier-article id lists default to null and may be omitted.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IPrezzoAcquistoService : IBaseAziendaService<PrezzoAcquisto>
    {
        Task<List<PrezzoAcquisto>> GetPrezziAcquistoPredefinitiAsync(List<long> articoliIds, List<long> prodottiGenericiIds = null, List<long> articoliFornitoriIds = null);
    }
}
