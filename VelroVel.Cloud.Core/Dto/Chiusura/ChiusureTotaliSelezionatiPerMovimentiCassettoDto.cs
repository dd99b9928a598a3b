/*
 * Inflow and outflow amounts for one named drawer movement, each defaulting to 0.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiPerMovimentiCassettoDto
    {
        public string Movimento { get; set; }
        public decimal Entrate { get; set; }
        public decimal Uscite { get; set; }
    }
}
