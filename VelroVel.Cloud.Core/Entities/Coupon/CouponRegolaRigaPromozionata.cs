using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
namespace VelroVel.Cloud.Core.Entities.Coupon
{
    /// <summary>
    /// Associazione regole coupon con riga riepilogativa associa un importocoupon a un prodotto (importo di tipo fisso)
    /// </summary>
    public class CouponRegolaRigaPromozionata : BaseAziendaCodiceEntity
    {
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
        /// Valore dello sconto da applicare all'articolo/generare coupon, collegato maggiorenete al giftCouponMotivo associato all'articolo/categoria 
        /// </summary>
        public decimal Valore { get; set; }

        #endregion Associazioni
    }

}
