/*
 * Read model tying a FatturaId to an ImpostaId, with three decimal totals
 * (TotaleConScontoSenzaImposta, TotaleConScontoConImposta, TotaleImposta) and ImpostaDescrizione
 * for display.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaCastellettoImposta
{
    public class FatturaCastellettoImpostaDto : BaseAziendaEntityDto
    {
        public string ImpostaDescrizione { get; set; }
        public long FatturaId { get; set; }
        public decimal TotaleConScontoSenzaImposta { get; set; }
        public decimal TotaleConScontoConImposta { get; set; }
        public decimal TotaleImposta { get; set; }
        public long ImpostaId { get; set; }
    }
}
