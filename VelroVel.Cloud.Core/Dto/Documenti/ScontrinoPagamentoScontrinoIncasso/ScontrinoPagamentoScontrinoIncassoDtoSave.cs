/*
 * Write model for that ScontrinoPagamento to ScontrinoIncasso link, carried as two non-nullable
 * long ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamentoScontrinoIncasso
{
    public class ScontrinoPagamentoScontrinoIncassoDtoSave : BaseEntityDtoSave
    {
        public long ScontrinoPagamentoId { get; set; }
        public long ScontrinoIncassoId { get; set; }
    }
}
