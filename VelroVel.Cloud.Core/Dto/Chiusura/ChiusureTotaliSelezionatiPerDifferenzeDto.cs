/*
 * One named difference with its amount, the name held as text.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiPerDifferenzeDto
    {
        public string Differenza { get; set; }
        public decimal Importo { get; set; }
    }
}
