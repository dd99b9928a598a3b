/*
 * Nullable total for one VAT rate, with the rate given as text.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiPerAliquotaIvaDto
    {
        public decimal? Totale { get; set; }
        public string AliquotaIva { get; set; }
    }
}
