/*
 * Extends IBaseAziendaService for Menu with one parameterless query that returns a list of
 * licensed Menu entries.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IMenuService : IBaseAziendaService<Menu>
    {
        Task<List<Menu>> GetMenuLicenziatoAsync();
    }
}
