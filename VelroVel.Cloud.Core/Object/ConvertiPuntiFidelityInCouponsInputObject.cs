using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Input for turning the points of one loyalty card into coupons.
    /// </summary>
    public class ConvertiPuntiFidelityInCouponsInputObject
    {
        [Required]
        public string CodiceTesseraFidelity { get; set; }

        /// <summary>
        /// Se passato, prendo solamente i coupon di questi premi, altrimenti prendo tutti i coupon
        /// </summary>
        public List<long> CouponRegolePremioIds { get; set; }
    }
}
