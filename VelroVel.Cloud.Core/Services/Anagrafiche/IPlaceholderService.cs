/*
 * Declares a Placeholder service that takes a PlaceholderObject and asynchronously returns one
 * resulting string.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IPlaceholderService : IBaseAziendaService<Placeholder>
    {
        Task<string> ReplaceWithPlaceholdersAsync(PlaceholderObject placeholderObject);
    }
}
