/*
 * Holds the single-coupon variant of the redemption request, which takes one code and optional
 * amount instead of a list. It also holds a result that pairs a coupon entity with a redeemable
 * flag and a reason string.
 */
using VelroVel.Cloud.Core.Entities.Coupon;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponSingoloRiscossioneObject
    {
        #region >> [REGION PROPRIETA']

        public bool IsBruciaCoupon { get; set; }

        public long? SoggettoId { get; set; }

        [Required]
        public long? MagazzinoId { get; set; }

        /// <summary>
        /// [Required] on a string rejects null and, by default, also empty or whitespace-only
        /// values.
        /// </summary>
        [Required]
        public string CodiceCoupon { get; set; }
        public decimal? ImportoDaUtilizzare { get; set; }
        public DocumentoCouponObject Documento { get; set; }

        #endregion
    }

    /// <summary>
    /// Carries a coupon entity together with a boolean and a text explaining that boolean.
    /// </summary>
    public class CouponConMotivazioneObject
    {
        #region >> [REGION PROPRIETA']

        public bool IsCouponRiscuotibile { get; set; }
        public string Motivazione { get; set; }
        public Entities.Coupon.Coupon Coupon { get; set; }

        #endregion
    }
}
