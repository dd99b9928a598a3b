/*
 * Save input for a Coupon holding only the coupon's own fields, with the non-nullable
 * CouponRegolaId linking it to its rule and none of the CouponRegola-prefixed or description
 * fields of CouponDto. The discount comes as nullable ScontoPercentuale or ScontoAValore values
 * plus the Originale twins, and non-nullable enums hold zero when unset.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Coupon.Coupon
{
    public class CouponDtoSave : BaseCodiceDtoSave
    {
        public long CouponRegolaId { get; set; }
        public FwkEnumeratori.StatoCouponType StatoCouponType { get; set; }
        public DateTime? DataRiscossione { get; set; }
        public long? SoggettoNominativoId { get; set; }
        public FwkEnumeratori.TipoScontoCouponType TipoScontoCouponType { get; set; }
        public decimal? ScontoPercentuale { get; set; }
        public decimal? ScontoAValore { get; set; }
        public decimal? ScontoAValoreOriginale { get; set; }
        public decimal? ScontoAValorePercentualeSuImportoTransatoPregresso { get; set; }
        public decimal? ScontoAValorePercentualeSuImportoTransatoPregressoOriginale { get; set; }
        public long? ValutaId { get; set; }
        public long? MagazzinoEmissioneId { get; set; }
        public long? SoggettoAmicoId { get; set; }
    }
}
