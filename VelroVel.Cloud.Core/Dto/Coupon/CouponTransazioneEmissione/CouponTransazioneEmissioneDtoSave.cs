/*
 * Save input for a coupon emission transaction, matching CouponTransazioneEmissioneDto without its
 * description strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponTransazioneEmissione
{
    public class CouponTransazioneEmissioneDtoSave : BaseCodiceDtoSave
    {
        public long CouponRegolaId { get; set; }
        public long? CouponId { get; set; }
        /// <summary>
        /// Parent transaction id; null means no parent link.
        /// </summary>
        public long? CouponTransazioneEmissionePadreId { get; set; }
        public FwkEnumeratori.TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }
        public long? SoggettoId { get; set; }
        public long? SoggettoAmicoId { get; set; }
        public bool IsSoggettoPortatoreDiAmico { get; set; }
        public string Note { get; set; }
        public long? ScontrinoId { get; set; }
        public long? FatturaId { get; set; }
        public long? RicevutaId { get; set; }
        public long? PrecontoId { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }
        /// <summary>
        /// Totals are non-nullable decimals, so an unset one is 0 rather than absent.
        /// </summary>
        public decimal QuantitaTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoScontoSulTransatoPregresso { get; set; }
        public long? ValutaImportoId { get; set; }
        /// <summary>
        /// Both JSON fields are opaque strings here, with no check on their content.
        /// </summary>
        public string CouponRegolaJson { get; set; }
        public string InputObjectJson { get; set; }
    }
}
