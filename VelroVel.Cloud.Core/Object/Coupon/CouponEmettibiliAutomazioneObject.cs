/*
 * Input for automated coupon issuance. Both ids are nullable so that [Required] can detect an
 * omitted value, because a plain long would default to 0 and always pass.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliAutomazioneObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public long? CouponRegolaId { get; set; }

        [Required]
        public long? SoggettoId { get; set; }

        /// <summary>
        /// This one is optional and has no validation attribute.
        /// </summary>
        public long? MagazzinoId { get; set; }

        #endregion
    }
}
