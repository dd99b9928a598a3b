/*
 * Declares a StoricoInvio service that takes a QueryObject and returns counts per medium wrapped
 * in one StoricoInvioConteggioPerMediumObject.
 */
using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IStoricoInvioService : IBaseAziendaService<StoricoInvio>
    {
        Task<StoricoInvioConteggioPerMediumObject> ConteggioInvioPerMediumAsync(QueryObject queryObject);
    }
}
