/*
 * Pairs a coupon code with an optional amount; DataAnnotations validation rejects a missing code.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CodiceCouponImportoDaUtilizzareObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public string CodiceCoupon { get; set; }
        /// <summary>
        /// Null leaves the amount unspecified, which is distinct from an explicit zero.
        /// </summary>
        public decimal? ImportoDaUtilizzare { get; set; }

        #endregion
    }
}
