/*
 * Write model for that PrecontoPagamento to PrecontoIncasso link, carried as two non-nullable long
 * ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamentoPrecontoIncasso
{
    public class PrecontoPagamentoPrecontoIncassoDtoSave : BaseEntityDtoSave
    {
        public long PrecontoPagamentoId { get; set; }
        public long PrecontoIncassoId { get; set; }
    }
}
