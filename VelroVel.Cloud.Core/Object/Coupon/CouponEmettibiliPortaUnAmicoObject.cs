/*
 * Input for porta-un-amico issuance. Platform and subject are nullable with [Required], so an
 * omitted value is caught by validation; the code string is optional.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliPortaUnAmicoObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public PiattaformaEmissioneCouponType? PiattaformaEmissioneCouponType { get; set; }

        [Required]
        public long? SoggettoId { get; set; }

        public string CodicePortaUnAmico { get; set; }

        #endregion
    }
}
