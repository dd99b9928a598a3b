/*
 * Declares a Traduzione service with one parameterless method that returns a bare Task and yields
 * no result.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface ITraduzioneService : IBaseAziendaService<Traduzione>
    {
        Task CacheTranslationAsync();
    }
}
