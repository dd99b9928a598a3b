/*
 * Write model for that FatturaPagamento to FatturaIncasso link, carried as two non-nullable long
 * ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamentoFatturaIncasso
{
    public class FatturaPagamentoFatturaIncassoDtoSave : BaseEntityDtoSave
    {
        public long FatturaPagamentoId { get; set; }
        public long FatturaIncassoId { get; set; }
    }
}
