/*
 * Extends IBaseAziendaService for FasciaOraria with an existence check and an insertion of default
 * entries, both returning bool.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IFasciaOrariaService : IBaseAziendaService<FasciaOraria>
    {
        Task<bool> EsistonoFasceOrarieAsync();
        Task<bool> InserisciFasceOrarieDefaultAsync();
    }
}
