/*
 * One collection line of a closure: the actual amount against the expected one for a collection
 * method and currency, whether it was collected, where it came from, and both amounts in the
 * default currency.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraIncasso
{
    public class ChiusuraIncassoDto : Base.BaseAziendaEntityDto
    {
        public long ChiusuraId { get; set; }
        public long ModalitaIncassoId { get; set; }
        public decimal ImportoEffettivo { get; set; }
        public decimal ImportoTeorico { get; set; }
        public long ValutaId { get; set; }
        public bool IsRiscosso { get; set; }
        public string Note { get; set; }
        public FwkEnumeratori.ChiusuraProvenienzaIncassoType ChiusuraProvenienzaIncassoType { get; set; }

        public long? ValutaGiornaleId { get; set; }
        public decimal ImportoEffettivoInValutaDefault { get; set; }
        public decimal ImportoTeoricoInValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
