using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
    /// <summary>
    /// Entità per la riga della fattura
    /// </summary>
    public class FatturaDettaglio : BaseDettaglioDocumentoEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        #region De-serialize JSON

        /// <summary>
        /// Breadcrumb dell'articolo
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        /// <summary>
        /// Quantità in giacenza
        /// </summary>
        [NotMapped]
        public decimal QtaGiacenza { get; set; }

        /// <summary>
        /// Quantità impegnata
        /// </summary>
        [NotMapped]
        public decimal QtaImpegnata { get; set; }

        /// <summary>
        /// Quantità ordinata
        /// </summary>
        [NotMapped]
        public decimal QtaOrdinata { get; set; }
        #endregion De-serialize JSON

        #region Properties

        #region FK
        /// <summary>
        /// Fattura
        /// </summary>
        public virtual Fattura Fattura { get; set; }

        /// <summary>
        /// Id di Fattura
        /// </summary>
        public long FatturaId { get; set; }
        #endregion FK

        #endregion Properties
    }
}
