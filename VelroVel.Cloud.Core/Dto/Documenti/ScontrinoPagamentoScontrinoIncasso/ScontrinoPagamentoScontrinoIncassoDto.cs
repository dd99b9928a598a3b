/*
 * Read model of a link row joining one ScontrinoPagamentoId to one ScontrinoIncassoId.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamentoScontrinoIncasso
{
    public class ScontrinoPagamentoScontrinoIncassoDto : BaseAziendaEntityDto
    {
        public long ScontrinoPagamentoId { get; set; }
        public long ScontrinoIncassoId { get; set; }
    }
}
