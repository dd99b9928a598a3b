/*
 * Input for gift-card coupon issuance. Only the rule id is validated as required; the warehouse,
 * subject, coupon count, manual discount value and manual code are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliGiftCardObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public long? CouponRegolaId { get; set; }

        public long? MagazzinoId { get; set; }
        public long? SoggettoId { get; set; }
        /// <summary>
        /// This is a plain int with no attribute, so a value that is never supplied arrives as 0
        /// instead of failing validation.
        /// </summary>
        public int NumeroCouponDaGenerare { get; set; }

        public decimal? ScontoPercentualeAValoreManuale { get; set; }

        public string CodiceCouponManuale { get; set; }

        #endregion
    }
}
