using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
namespace VelroVel.Cloud.Core.Entities.Coupon
{
    /// <summary>
    ///definisce il filtro per la generazione dei coupons
    /// </summary>
    public class CouponRegolaFiltroEmissione : BaseAziendaCodiceEntity
    {

        /// <summary>
        /// CategoriaPath
        /// </summary>
        [NotMapped]
        public string CategoriaPath { get; set; }


        #region Associazioni

        /// <summary>
        /// CouponRegola
        /// </summary>
        public virtual CouponRegola CouponRegola { get; set; }

        /// <summary>
        /// PK di CouponRegola
        /// </summary>
        public long CouponRegolaId { get; set; }

        /// <summary>
        /// Categoria
        /// </summary>
        public virtual Categoria Categoria { get; set; }

        /// <summary>
        /// PK di Categoria
        /// </summary>
        public long? CategoriaId { get; set; }


        /// <summary>
        /// Articolo
        /// </summary>
        public virtual Articolo Articolo { get; set; }

        /// <summary>
        /// PK di Articolo
        /// </summary>
        public long? ArticoloId { get; set; }


        /// <summary>
        /// Magazzino
        /// </summary>
        public virtual Magazzino Magazzino { get; set; }

        /// <summary>
        /// PK di Magazzino
        /// </summary>
        public long? MagazzinoId { get; set; }


        /// <summary>
        /// Chiave relativa alla zona a cui appartiene il magazzino, dovrebbe concordare
        /// LA CHIAVE ZONA NON E' NEMMENO PEROSNALIZZABILE SU FRONTEND
        /// </summary>
        public virtual Zona Zona { get; set; }

        /// <summary>
        /// PK di Zona codice intero a cui fa riferimento anche la macrozona 01,02,03 e store 001 002...
        /// </summary>
        public long? ZonaId { get; set; }

        #endregion Associazioni
    }

}
