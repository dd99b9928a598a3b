/*
 * Read model of a link row joining one PrecontoPagamentoId to one PrecontoIncassoId.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamentoPrecontoIncasso
{
    public class PrecontoPagamentoPrecontoIncassoDto : BaseAziendaEntityDto
    {
        public long PrecontoPagamentoId { get; set; }
        public long PrecontoIncassoId { get; set; }
    }
}
