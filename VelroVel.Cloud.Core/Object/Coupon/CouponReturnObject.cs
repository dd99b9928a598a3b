using VelroVel.Cloud.Core.Entities.Coupon;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    /// <summary>
    /// Classe che racchiude il risultato dei parametri condivisi tra il calcolo dei coupon e l'emissione dei coupon
    /// </summary>
    public class CouponReturnObject
    {
        /// <summary>
        /// Initialised empty, so a result with no issued coupons is an empty list, never null.
        /// </summary>
        public List<VelroVel.Cloud.Core.Entities.Coupon.Coupon> Coupons { get; set; } = new List<VelroVel.Cloud.Core.Entities.Coupon.Coupon>();

        /// <summary>
        /// Text trace of the computation, paired with the coupons it produced.
        /// </summary>
        public string Log { get; set; }
    }
}
