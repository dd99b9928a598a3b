using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System.ComponentModel.DataAnnotations.Schema;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti.MovimentoMagazzino
{
    /// <summary>
    /// Entità per la riga del movimento magazzino = DDT o Spedizione
    /// </summary>
    public class MovimentoMagazzinoDettaglio : BaseDettaglioDocumentoEntity, IBaseProdottoDescrizioneCompositaEntity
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
        /// MovimentoMagazzino
        /// </summary>
        public virtual MovimentoMagazzino MovimentoMagazzino { get; set; }
        
        /// <summary>
        /// Id di MovimentoMagazzino
        /// </summary>
        public long MovimentoMagazzinoId { get; set; }

        #region Collegamento detttagli
        /// <summary>
        /// RifMovimento Dettaglio MovimentoMagazzinoDettaglioCollegato
        /// I collegamenti di più righe documento devono essere definiti solo da una delle righe.
        /// La riga padre. --> Dettagli spesa (niente) è il padre in quanto non contiene una monovalenza con relativa riga figlia del movimento di magazzino
        /// La riga documento figlio. --> dettaglio ordine (figlio) - DDT (genitore) fattura (genitore) = è il figlio in quanto contiene un riferimento univoco alla riga del movimento di magazzino
        ///
        /// I dettagli delle spesa non sono collegabili, per i dettagli degli articoli per come è stata scritta la procedura il collegamento è univoco 
        /// </summary>
        public virtual MovimentoMagazzinoDettaglioCollegato MovimentoMagazzinoDettaglioCollegato { get; set; }

        /// <summary>
        /// Id di MovimentoMagazzinoDettaglioCollegato
        /// </summary>
        public long? MovimentoMagazzinoDettaglioCollegatoId { get; set; }
        #endregion Collegamento detttagli
        #endregion FK

        #endregion Properties
    }
}
