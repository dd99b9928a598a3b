/*
 * Links a coupon rule to an optional category or article, both nullable, with a decimal value.
 */
namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponRegolaRigaPromozionataObject
    {
        #region >> [REGION PROPRIETA']

        public long CouponRegolaId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ArticoloId { get; set; }
        public decimal Valore { get; set; }

        #endregion
    }
}
