/*
 * Read model of a link row joining one RicevutaPagamentoId to one RicevutaIncassoId.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamentoRicevutaIncasso
{
    public class RicevutaPagamentoRicevutaIncassoDto : BaseAziendaEntityDto
    {
        public long RicevutaPagamentoId { get; set; }
        public long RicevutaIncassoId { get; set; }
    }
}
