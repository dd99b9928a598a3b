/*
 * One drawer count line for a closure: denomination value, quantity, currency and collection
 * method, plus the value in the default currency and a coefficient, all stored as given without
 * computation.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraConteggioCassetto
{
    public class ChiusuraConteggioCassettoDto : Base.BaseAziendaEntityDto
    {
        public long ChiusuraId { get; set; }
        public long ValutaId { get; set; }
        public decimal ValoreTaglio { get; set; }
        public int Quantita { get; set; }
        public long ModalitaIncassoId { get; set; }

        public long? ValutaGiornaleId { get; set;}
        public decimal ValoreTaglioInValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
