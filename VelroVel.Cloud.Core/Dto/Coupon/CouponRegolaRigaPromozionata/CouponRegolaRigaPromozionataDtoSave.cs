/*
 * Save input for a promoted row, with the same ids and Valore but no description strings;
 * CategoriaId and ArticoloId may both be null.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaRigaPromozionata
{
    public class CouponRegolaRigaPromozionataDtoSave : BaseCodiceDtoSave
    {
        public long CouponRegolaId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ArticoloId { get; set; }
        public decimal Valore { get; set; }
    }
}
