/*
 * Holds one emission filter row of a coupon rule: a required CouponRegolaId plus optional
 * CategoriaId, ArticoloId, MagazzinoId and ZonaId, each paired with a display string.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaFiltroEmissione
{
    /// <summary>
    /// DTO DI CouponRegolaFiltroEmissione
    /// </summary>
    public class CouponRegolaFiltroEmissioneDto : BaseAziendaEntityDto
    {
        //TABELLE ESTERNE
        public string CouponRegolaDescrizione { get; set; }
        public string CategoriaDescrizione { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string ZonaDescrizione { get; set; }
        /// <summary>
        /// CategoriaPath is kept apart from CategoriaDescrizione; both relate to the nullable
        /// CategoriaId.
        /// </summary>
        public string CategoriaPath { get; set; }        

        //CAMPI DB
        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ArticoloId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? ZonaId { get; set; }
    }
}
