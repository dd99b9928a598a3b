/*
 * Write model for that ScontrinoNonFiscalePagamento to ScontrinoNonFiscaleIncasso link; an id left
 * unset arrives as 0 rather than null.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinononFiscalePagamentoScontrinoNonFiscaleIncasso
{
    public class ScontrinoNonFiscalePagamentoScontrinoNonFiscaleIncassoDtoSave : BaseEntityDtoSave
    {
        public long ScontrinoNonFiscalePagamentoId { get; set; }
        public long ScontrinoNonFiscaleIncassoId { get; set; }
    }
}
