/*
 * Result of a customer insert or update: the Soggetto and its two addresses, coupons for
 * registration and for CodicePortaUnAmico, and whether the customer is newly registered.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class InsertOrUpdateClienteReturnObject
    {
        public Coupon.CouponReturnObject CouponsRegistrazione { get; set; }
        public Coupon.CouponReturnObject CouponsPortaUnAmico { get; set; }
        public Entities.Anagrafiche.Soggetto Cliente { get; set; }
        public Entities.Anagrafiche.SoggettoIndirizzo IndirizzoCliente { get; set; }
        public Entities.Anagrafiche.SoggettoIndirizzo IndirizzoSecondarioCliente { get; set; }
        public bool IsNuovaRegistrazioneCliente { get; set; }
    }
}
