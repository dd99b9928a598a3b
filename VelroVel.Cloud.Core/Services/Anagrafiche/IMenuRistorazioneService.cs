/*
 * Extends IBaseAziendaService for MenuRistorazione with one bool-returning method that adds detail
 * rows; its subentity string defaults to null.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IMenuRistorazioneService : IBaseAziendaService<MenuRistorazione>
    {
        Task<bool> AddMenuRistorazioneDettaglioAsync(AddMenuRistorazioneDettaglioObject addMenuRistorazioneDettaglioObject, string subentity = null);
    }
}
