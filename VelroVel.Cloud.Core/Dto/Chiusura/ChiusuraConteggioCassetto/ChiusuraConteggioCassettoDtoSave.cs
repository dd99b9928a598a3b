/*
 * Save shape matching ChiusuraConteggioCassettoDto field for field; CoefficienteMoltiplicativo has
 * no initializer, so it is 0 unless set, and nothing here derives ValoreTaglioInValutaDefault from
 * it.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraConteggioCassetto
{
    public class ChiusuraConteggioCassettoDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long ChiusuraId { get; set; }
        public long ValutaId { get; set; }
        public decimal ValoreTaglio { get; set; }
        public int Quantita { get; set; }
        public long ModalitaIncassoId { get; set; }


        public long? ValutaGiornaleId { get; set; }
        public decimal ValoreTaglioInValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
