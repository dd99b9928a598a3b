/*
 * Read model of a link row joining one FatturaPagamentoId to one FatturaIncassoId.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamentoFatturaIncasso
{
    public class FatturaPagamentoFatturaIncassoDto : BaseAziendaEntityDto
    {
        public long FatturaPagamentoId { get; set; }
        public long FatturaIncassoId { get; set; }
    }
}
