/*
 * Carries the writable fields of a coupon rule emission filter. CouponRegolaId is a non-nullable
 * long that reads 0 if unset, while the other four references may be null.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaFiltroEmissione
{
    /// <summary>
    /// SAVE DI CouponRegolaFiltroEmissione
    /// </summary>
    public class CouponRegolaFiltroEmissioneDtoSave :BaseCodiceDtoSave
    {
        //CAMPI DB
        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ArticoloId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? ZonaId { get; set; }
    }
}
