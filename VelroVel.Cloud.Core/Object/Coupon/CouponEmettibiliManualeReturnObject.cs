/*
 * Carries the outcome of issuing coupons under one manual rule: the rule itself, the subject, the
 * transaction type, JSON copies of rule and input for tracing, a log, and the resulting discount.
 */
using VelroVel.Cloud.Core.Entities.Coupon;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    /// <summary>
    /// Issuing outcome for one manual rule, with the same fields as the other issuing results.
    /// </summary>
    public class CouponEmettibiliManualeReturnObject
    {
        #region >> [REGION PROPRIETA']

        public Entities.Coupon.CouponRegola CouponRegola { get; set; }

        /// <summary>
        /// A plain long, so it reads zero when never set, even if CouponRegola is filled.
        /// </summary>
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
