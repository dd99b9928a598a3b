using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preventivo
{
    /// <summary>
    /// Entità per la riga del preventivo acquisito in app mobile
    /// </summary>
    public class PreventivoDettaglio : BaseDettaglioDocumentoEntity, IBaseProdottoDescrizioneCompositaEntity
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
        /// Preventivo
        /// </summary>
        public virtual Preventivo Preventivo { get; set; }
        
        /// <summary>
        /// Id di Preventivo
        /// </summary>
        public long PreventivoId { get; set; }
        #endregion FK

        /// <summary>
        /// Acceptance state is kept per row, so one quote can have some rows accepted and others
        /// not. It is a non-nullable enum, so a new row starts at the enum's default value until it
        /// is set.
        /// </summary>
        public FwkEnumeratori.StatoAccettazioneRigaPreventivoType StatoAccettazioneRigaPreventivoType { get; set;}

        

        #endregion Properties
    }
}
