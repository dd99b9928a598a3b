/*
 * Extends IBaseAziendaService for Imposta with a lookup by article id plus optional cliente,
 * listino and fornitore ids, and one by codiceImposta.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IImpostaService : IBaseAziendaService<Imposta>
    {
        Task<Imposta> GetImpostaAsync(long articoloId, long? clienteId, long? listinoId, long? fornitoreId);
        Task<Imposta> GetImpostaSplitPaymentAsync(string codiceImposta);
    }
}
