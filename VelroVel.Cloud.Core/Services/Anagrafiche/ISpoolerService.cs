/*
 * Declares a Spooler service whose added method takes a number of days and returns no value.
 */
using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface ISpoolerService : IBaseAziendaService<Spooler>
    {
        Task RemoveExpiredAsync(int days);
    }
}
