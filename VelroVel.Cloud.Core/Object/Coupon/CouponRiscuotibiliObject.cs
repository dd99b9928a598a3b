/*
 * Groups the redemption DTOs. The first is a query for coupons at a required warehouse, optionally
 * tied to a document. The second is a per-coupon result returned to callers. The third is a
 * redemption request that lists codes with optional amounts to use.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Coupon;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponRiscuotibiliObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public long? MagazzinoId { get; set; }

        public DocumentoCouponObject Documento { get; set; }

        /// <summary>
        /// This defaults to true, so an instance built without setting it reads true rather than
        /// false.
        /// </summary>
        public bool IsSoloCouponRiscuotibili { get; set; } = true;

        #endregion
    }

    /// <summary>
    /// Per-coupon outcome. It holds the code, discount value, optional residual, currency id, two
    /// stacking flags, a partial-use flag, three type enums and the related promoted rows.
    /// </summary>
    public class CouponRiscossioneReturnObject
    {
        #region >> [REGION PROPRIETA']

        public string CodiceCoupon { get; set; }

        public decimal ValoreSconto { get; set; }

        /// <summary>
        /// This is nullable, unlike ValoreSconto, so "no residual" stays distinct from a residual
        /// of zero.
        /// </summary>
        public decimal? ValoreScontoResiduo { get; set; }

        public long? ValutaId { get; set; }

        public bool IsCumulabileConAltriCoupon { get; set; }

        public bool IsCumulabileConAltriCouponDellaStessaRegola { get; set; }

        public bool IsEvasioneParziale { get; set; }

        public FwkEnumeratori.TipoScontoCouponType TipoScontoCouponType { get; set; }

        public FwkEnumeratori.TipoCouponErogatoType TipoCouponErogatoType { get; set; }

        public FwkEnumeratori.TipoScontoSuCouponErogatoType TipoScontoSuCouponErogatoType { get; set; }

        /// <summary>
        /// The list starts empty, so a coupon with no promoted rows enumerates as empty rather than
        /// null.
        /// </summary>
        public List<CouponRegolaRigaPromozionataObject> CouponRegolaRighePromozionate { get; set; } = new List<CouponRegolaRigaPromozionataObject>();


        #endregion
    }

    public class CouponRiscossioneObject
    {
        #region >> [REGION PROPRIETA']

        public bool IsBruciaCoupon { get; set; }

        public long? SoggettoId { get; set; }

        [Required]
        public long? MagazzinoId { get; set; }

        /// <summary>
        /// [Required] on a list only rejects null. An empty list still passes validation.
        /// </summary>
        [Required]
        public List<CodiceCouponImportoDaUtilizzareObject> CodiciCouponsConImportoDaUtilizzare { get; set; }

        public DocumentoCouponObject Documento { get; set; }

        #endregion
    }
}
