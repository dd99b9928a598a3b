/*
 * Extends IBaseAziendaService for MagazzinoMagazzinoLimitrofo with one InsDelAsync call that takes
 * an InputInsDelMagazzinoLimitrofoObject and returns no value.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IMagazzinoMagazzinoLimitrofoService : IBaseAziendaService<MagazzinoMagazzinoLimitrofo>
    {
        Task InsDelAsync(InputInsDelMagazzinoLimitrofoObject inputList);
    }
}
