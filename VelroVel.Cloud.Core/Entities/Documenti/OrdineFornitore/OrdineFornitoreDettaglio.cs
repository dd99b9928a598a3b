using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti.OrdineFornitore
{
    /// <summary>
    /// Entità per la riga di un ordine
    /// </summary>
    public class OrdineFornitoreDettaglio : BaseDettaglioDocumentoEntity, IBaseProdottoDescrizioneCompositaEntity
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

        /// <summary>
        /// Codice del fornitore abbinato all'articolo ordine fornitore
        /// </summary>
        [NotMapped]
        public string ArticoloFornitoreCodice { get; set; }
        #endregion De-serialize JSON

        #region Properties

        #region FK
        /// <summary>
        /// OrdineFornitore
        /// </summary>
        public virtual OrdineFornitore OrdineFornitore { get; set; }

        /// <summary>
        /// Id di OrdineFornitore
        /// </summary>
        public long OrdineFornitoreId { get; set; }
        #endregion FK

        /// <summary>
        /// Quantità evasa dell'articolo. Se è pari a quantità del DocumentoDettaglio il prodotto è anche completamente on-loaded/scaricato a magazzino,
        /// a meno che non sia un servizio
        /// Nota: qtaOfferta è la quantità ordinata dell'ordine
        /// Nota: qtaCaricata/Scaricata si imposta nel documento in cui viene caricato/scaricato con il frontend
        /// </summary>
        public decimal QtaEvasa { get; set; }


        /// <summary>
        /// Se la riga va considerata evasa, prescindendo 
        /// dalla quantità evasa, perché non è più
        /// negoziabile l'evasione o meno della quantità 
        /// </summary>
        public bool IsRigaEvasa { get; set; }


        /// <summary>
        /// preso da fattura
        /// </summary>
        public DateTime? DataConsegna { get; set; }
        #endregion Properties
    }
}
