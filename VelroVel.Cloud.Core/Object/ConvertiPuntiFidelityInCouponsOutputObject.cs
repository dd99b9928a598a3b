/*
 * Result of converting fidelity points to coupons: Fidelity entities, balance details before and
 * after, prizes collected, coupon-rule ids not collected, and the coupons returned.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class ConvertiPuntiFidelityInCouponsOutputObject
    {
        public Entities.Fidelity.Fidelity Fidelity { get; set; }
        public Entities.Fidelity.Fidelity FidelityFiglia { get; set; }
        /// <summary>
        /// Both balance lists and CouponRegolePremiNonRiscossiIds stay null until assigned. Only
        /// PremiRiscossi and CouponReturnObjects start empty.
        /// </summary>
        public List<SaldoFidelityDettaglioObject> SaldoFidelityPrima { get; set; }
        public List<SaldoFidelityDettaglioObject> SaldoFidelity { get; set; }
        public List<PremioFidelityObject> PremiRiscossi { get; set; } = new List<PremioFidelityObject>();
        public List<long> CouponRegolePremiNonRiscossiIds { get; set; }

        public List<Coupon.CouponReturnObject> CouponReturnObjects { get; set; } = new List<Coupon.CouponReturnObject>();
    }
}
