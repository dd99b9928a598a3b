/*
 * Summary line of a drawer count: the currency as text, the denomination value and the quantity.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureConteggiCassettoDto
    {
        public string Valuta { get; set; }
        public decimal ValoreTaglio { get; set; }
        public int Quantita { get; set; }
    }
}
