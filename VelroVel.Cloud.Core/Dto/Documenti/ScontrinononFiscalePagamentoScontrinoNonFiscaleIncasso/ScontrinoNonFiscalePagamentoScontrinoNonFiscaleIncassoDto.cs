/*
 * Read model of a link row joining one ScontrinoNonFiscalePagamentoId to one
 * ScontrinoNonFiscaleIncassoId, both as non-nullable long ids.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinononFiscalePagamentoScontrinoNonFiscaleIncasso
{
    public class ScontrinoNonFiscalePagamentoScontrinoNonFiscaleIncassoDto : BaseAziendaEntityDto
    {
        public long ScontrinoNonFiscalePagamentoId { get; set; }
        public long ScontrinoNonFiscaleIncassoId { get; set; }
    }
}
