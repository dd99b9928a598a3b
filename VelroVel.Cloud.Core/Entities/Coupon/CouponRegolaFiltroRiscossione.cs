/*
 * One redemption filter row of a coupon rule. The CouponRegola link is required, while the
 * minimum-amount category, percentage-discount category, article, warehouse and zone are all
 * nullable and optional.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Coupon
{
    public class CouponRegolaFiltroRiscossione : BaseAziendaCodiceEntity
    {
        /// <summary>
        /// [NotMapped] keeps this path out of the database, so it lives only in memory and is empty
        /// again after the entity is reloaded.
        /// </summary>
        [NotMapped]
        public string CategoriaImportoMinimoPath { get; set; }

        /// <summary>
        /// Unmapped like the path above, for the discount category.
        /// </summary>
        [NotMapped]
        public string CategoriaScontoPercentualePath { get; set; }

        //virtual CouponRegola
        public virtual CouponRegola CouponRegola { get; set; }
        //required
        public long CouponRegolaId { get; set; }

        //virtual Categoria
        public virtual Categoria CategoriaImportoMinimo { get; set; }
        //NOT required
        public long? CategoriaImportoMinimoId { get; set; }

        //virtual Categoria
        public virtual Categoria CategoriaScontoPercentuale { get; set; }
        //NOT required
        public long? CategoriaScontoPercentualeId { get; set; }

        //virtual Articolo
        public virtual Articolo Articolo { get; set; }
        //NOT required
        public long? ArticoloId { get; set; }

        //virtual Magazzino
        public virtual Magazzino Magazzino { get; set; }
        //NOT required
        public long? MagazzinoId { get; set; }

        //virtual Zona
        public virtual Zona Zona { get; set; }
        //NOT required
        public long? ZonaId { get; set; }
        
    }
}
