namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Prezzo.Se creo un nuovo prodotto, devo creare il relativo prezzo repartovariante (dove ci sono parametri come unità di misura, aliquota, ecc.) in funzione del prodotto Base
    /// </summary>
    public class PrezzoAcquisto : BaseAziendaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        /// <summary>
        /// Not stored in the database; filled at runtime with a readable product description so
        /// lists can show it without extra lookups.
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        /// <summary>
        /// Not persisted; derived from the stored net price plus the tax in Imposta, so it changes
        /// if the linked tax changes.
        /// </summary>
        [NotMapped]
        public decimal PrezzoAcquistoUnitarioSenzaScontoConImposta { get; set; }

        [NotMapped]
        public decimal PrezzoAcquistoUnitarioConScontoConImposta { get; set; }

        public virtual ArticoloFornitore ArticoloFornitore { get; set; }

        public long ArticoloFornitoreId { get; set; }

        public virtual Prodotto Prodotto { get; set; }

        public long ProdottoId { get; set; }

        public virtual Valuta Valuta { get; set; }

        public long ValutaId { get; set; }

        public virtual Imposta Imposta { get; set; }

        public Nullable<long> ImpostaId { get; set; }

        /// <summary>
        /// Stored base price before discount and without tax; the figures with tax are computed
        /// from this and Imposta.
        /// </summary>
        public decimal PrezzoAcquistoUnitarioSenzaScontoSenzaImposta { get; set; }

        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }

        /// <summary>
        /// Kept as a string rather than a number, so the discount can hold a text expression
        /// instead of a single percentage.
        /// </summary>
        public string Sconto { get; set; }

        public string RiferimentoCatalogoFornitore { get; set; }
    }

}
