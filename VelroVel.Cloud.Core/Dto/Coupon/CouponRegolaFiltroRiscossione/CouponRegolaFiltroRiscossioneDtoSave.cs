/*
 * Save input for one riscossione filter of a CouponRegola: a non-nullable CouponRegolaId, a Codice
 * string, and nullable ids for two categorie, an articolo, a Magazzino and a Zona.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaFiltroRiscossione
{
    public class CouponRegolaFiltroRiscossioneDtoSave : BaseCodiceDtoSave
    {
        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        public long? CategoriaScontoPercentualeId { get; set; }
        public long? CategoriaImportoMinimoId { get; set; }
        public long? ArticoloId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? ZonaId { get; set; }
    }
}
