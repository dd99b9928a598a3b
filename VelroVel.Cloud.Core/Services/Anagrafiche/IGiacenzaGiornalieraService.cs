/*
 * Extends IBaseAziendaService for GiacenzaGiornaliera, named through an alias, with one
 * recalculation whose startDate defaults to null.
 */
using System;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Services.Base;

using GiacenzaGiornalieraEntity =VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza.GiacenzaGiornaliera;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IGiacenzaGiornalieraService : IBaseAziendaService<GiacenzaGiornalieraEntity>
    {
        Task RicalcolaGiacenzaGiornalieraAsync(DateTime? startDate = null);
    }
}
