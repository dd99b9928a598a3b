/*
 * Extends IBaseAziendaService for GiacenzaSommataNoAzienda, named through an alias, with one query
 * returning strings for negozi without a configured magazzino.
 */
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

using GiacenzaSommataNoAziendaEntity = VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza.GiacenzaSommataNoAzienda;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IGiacenzaSommataNoAziendaService : IBaseAziendaService<GiacenzaSommataNoAziendaEntity>
    {
        Task<List<string>> NegoziSenzaMagazzinoConfiguratoAsync();
    }
}
