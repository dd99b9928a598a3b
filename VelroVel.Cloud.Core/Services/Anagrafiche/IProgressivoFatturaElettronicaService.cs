/*
 * Declares a ProgressivoFatturaElettronica service that returns a long for a string key, plus a
 * variant taking a retryCount that defaults to 10.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IProgressivoFatturaElettronicaService : IBaseAziendaService<ProgressivoFatturaElettronica>
    {
        Task<long> GetProgressivoAsync(string chiave);
        Task<long> GetProgressivoWithRetryAsync(string chiave, int retryCount = 10);
    }
}
