/*
 * Write model for that RicevutaPagamento to RicevutaIncasso link, carried as two non-nullable long
 * ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamentoRicevutaIncasso
{
    public class RicevutaPagamentoRicevutaIncassoDtoSave : BaseEntityDtoSave
    {
        public long RicevutaPagamentoId { get; set; }
        public long RicevutaIncassoId { get; set; }
    }
}
