/*
 * One promoted row of a CouponRegola as read: non-nullable CouponRegolaId, nullable CategoriaId
 * and ArticoloId with their descriptions, and a decimal Valore; nothing here forces exactly one of
 * the two ids.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaRigaPromozionata
{
    public class CouponRegolaRigaPromozionataDto : BaseAziendaEntityDto
    {
        public string CategoriaDescrizione { get; set; }
        public string ArticoloDescrizione { get; set; }

        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ArticoloId { get; set; }
        public decimal Valore { get; set; }
    }
}
