/*
 * Total and difference of the selected closures, both nullable.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiDto
    {
        public decimal? Totale { get; set; }
        public decimal? Differenza { get; set; }
    }
}
