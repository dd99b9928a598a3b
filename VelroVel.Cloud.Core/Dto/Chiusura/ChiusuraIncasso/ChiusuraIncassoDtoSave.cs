/*
 * Save shape for a closure collection line, mirroring ChiusuraIncassoDto.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraIncasso
{
    public class ChiusuraIncassoDtoSave : Base.DtoSave.BaseEntityDtoSave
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
        /// <summary>
        /// This is the only CoefficienteMoltiplicativo here with an initializer: a new instance
        /// starts at 1, while the other closure save shapes start at 0, so a caller that omits it
        /// gets 1.
        /// </summary>
        public decimal CoefficienteMoltiplicativo { get; set; } = 1;
    }
}
