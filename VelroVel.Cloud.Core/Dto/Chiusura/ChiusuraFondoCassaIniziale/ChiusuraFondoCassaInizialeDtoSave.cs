/*
 * Save shape for a closure's opening float and movement amounts per collection method; ValutaId is
 * optional, while ChiusuraId and ModalitaIncassoId are plain longs that default to 0.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraFondoCassaIniziale
{
    public class ChiusuraFondoCassaInizialeDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long ChiusuraId { get; set; }
        public long ModalitaIncassoId { get; set; }
        public long? ValutaId { get; set; }
        public decimal ImportoFondoCassaIniziale { get; set; }
        public decimal ImportoMovimentiIngresso { get; set; }
        public decimal ImportoMovimentiUscita { get; set; }
        public decimal ImportoMovimentiAutomatici { get; set; }
        public decimal ImportoIncassato { get; set; }

        public long? ValutaGiornaleId { get; set; }
        public decimal ImportoFondoCassaInizialeInValutaDefault { get; set; }
        public decimal ImportoMovimentiIngressoInValutaDefault { get; set; }
        public decimal ImportoMovimentiUscitaInValutaDefault { get; set; }
        public decimal ImportoMovimentiAutomaticiInValutaDefault { get; set; }
        public decimal ImportoIncassatoInValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        /// <summary>
        /// No initializer, so the coefficient is 0 when it is not sent, unlike
        /// ChiusuraIncassoDtoSave, where it defaults to 1.
        /// </summary>
        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
