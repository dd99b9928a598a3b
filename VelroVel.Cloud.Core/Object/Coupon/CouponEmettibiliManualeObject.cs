/*
 * Input for manual coupon issuance, with the same members as the gift-card input. Only the rule id
 * carries [Required]; all other values are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliManualeObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public long? CouponRegolaId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? SoggettoId { get; set; }
        /// <summary>
        /// This is a non-nullable int with no attribute, so an omitted count reads 0 rather than
        /// being rejected.
        /// </summary>
        public int NumeroCouponDaGenerare { get; set; }
        public decimal? ScontoPercentualeAValoreManuale { get; set; }

        public string CodiceCouponManuale { get; set; }

        #endregion
    }
}
