using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// One dish offered inside a set menu, with its own price and limits.
    /// </summary>
    public class MenuRistorazioneDettaglio : BaseAziendaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        public virtual MenuRistorazione MenuRistorazione { get; set; }
        public long MenuRistorazioneId { get; set; }

        /// <summary>
        /// Per ordinare la presentazione del menu
        /// </summary>
        public int Ordinamento { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        /// <summary>
        /// Required, unlike the set menu's optional links.
        /// </summary>
        public long ProdottoId { get; set; }

        /// <summary>
        /// Il prezzo unitario Ë oltre lo sconto a livello di intero men—
        /// </summary>
        public decimal PrezzoUnitarioConImposta { get; set; }

        public virtual Valuta Valuta { get; set; }
        public long ValutaId { get; set; }

        /// <summary>
        /// Limite massimo pietanze scelte in questa categoria
        /// </summary>
        public decimal? NumeroMassimoPietanzeOrdine { get; set; }

        /// <summary>
        /// Marks the line for timer handling; the turn limits sit on MenuRistorazione.
        /// </summary>
        public bool IsTimerMenu { get; set; }

        /// <summary>
        /// Per indicare la quantit√† minima di quantit√† per poter emettere l'ordine
        /// </summary>
        public decimal? QuantitaMinima { get; set; }

        #region PropriertÔøΩ non mappate

        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }       

        #endregion
    }

}
