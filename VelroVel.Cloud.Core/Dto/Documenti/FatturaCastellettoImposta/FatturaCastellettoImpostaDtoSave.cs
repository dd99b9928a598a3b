/*
 * Write model with the same ids and three decimal totals as FatturaCastellettoImpostaDto, minus
 * ImpostaDescrizione; nothing here computes or checks the totals.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaCastellettoImposta
{
    public class FatturaCastellettoImpostaDtoSave : BaseEntityDtoSave
    {
        public long FatturaId { get; set; }
        public decimal TotaleConScontoSenzaImposta { get; set; }
        public decimal TotaleConScontoConImposta { get; set; }
        public decimal TotaleImposta { get; set; }
        public long ImpostaId { get; set; }
    }
}
