/*
 * Holds one collection filter row of a coupon rule, shaped like the emission filter. It has two
 * separate category references, CategoriaImportoMinimoId and CategoriaScontoPercentualeId, each
 * with its own description and path string.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaFiltroRiscossione
{
    /// <summary>
    /// DTO DI CouponRegolaFiltroRiscossione
    /// </summary>
    public class CouponRegolaFiltroRiscossioneDto : BaseAziendaEntityDto
    {
        //TABELLE ESTERNE
        public string CouponRegolaDescrizione { get; set; }
        public string CategoriaImportoMinimoDescrizione { get; set; }
        public string CategoriaScontoPercentualeDescrizione { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string ZonaDescrizione { get; set; }
        public string CategoriaImportoMinimoPath { get; set; }
        public string CategoriaScontoPercentualePath { get; set; }        

        //CAMPI DB
        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        /// <summary>
        /// Both category ids are nullable and independent, so a row may set one, both or neither.
        /// ArticoloId, MagazzinoId and ZonaId are optional in the same way.
        /// </summary>
        public long? CategoriaImportoMinimoId { get; set; }
        public long? CategoriaScontoPercentualeId { get; set; }
        public long? ArticoloId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? ZonaId { get; set; }
    }
}
