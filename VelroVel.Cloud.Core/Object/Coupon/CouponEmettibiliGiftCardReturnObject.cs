/*
 * Result of gift-card issuance, shaped like the automated issuance result: rule entity and id,
 * subject, transaction type, string snapshots, log and discount fields.
 */
namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliGiftCardReturnObject
    {
        #region >> [REGION PROPRIETA']

        /// <summary>
        /// The entity and CouponRegolaId are separate properties. Nothing here keeps them
        /// consistent, so whoever fills this object sets both.
        /// </summary>
        public Entities.Coupon.CouponRegola CouponRegola { get; set; }

        public long CouponRegolaId { get; set; }

        public long? SoggettoId { get; set; }

        public FwkEnumeratori.TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }

        public string CouponRegolaJson { get; set; }
        public string InputObjectJson { get; set; }

        public string Log { get; set; }

        public FwkEnumeratori.TipoScontoCouponType TipoScontoCouponType { get; set; }

        public decimal? ScontoPercentuale { get; set; }

        public decimal? ScontoAValore { get; set; }

        public long? ValutaScontoAValoreId { get; set; }
        #endregion
    }
}
