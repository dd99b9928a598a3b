/*
 * Declares a ProgressivoGenerico service whose only added member returns a long selected by a
 * document date-time and a ProgressivoGenericoType from FwkEnumeratori.
 */
using System;
using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IProgressivoGenericoService : IBaseAziendaService<ProgressivoGenerico>
    {
        Task<long> GetProgressivoAsync(DateTime dataOraDocumento, ProgressivoGenericoType progressivoGenericoType);
    }
}
