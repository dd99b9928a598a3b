namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// Rappresenta l'entità Immagine.
    /// </summary>
    public class Immagine : BaseAziendaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        /// <summary>
        /// Gets or sets the Entita.
        /// </summary>
        public virtual Abilitazione.Entita Entita { get; set; }

        /// <summary>
        /// Gets or sets the EntitaId.
        /// </summary>
        public long EntitaId { get; set; }

        /// <summary>
        /// Gets or sets the RecordId.
        /// </summary>
        public long RecordId { get; set; }

        /// <summary>
        /// Gets or sets the PercorsoImmagine.
        /// </summary>
        public string PercorsoImmagine { get; set; }

        /// <summary>
        /// Gets or sets the NomeOriginaleImmagine.
        /// </summary>
        public string NomeOriginaleImmagine { get; set; }

        /// <summary>
        /// Gets or sets the TestoAlternativo.
        /// </summary>
        public string TestoAlternativo { get; set; }

        /// <summary>
        /// Gets or sets the ImmagineType.
        /// </summary>
        public ImmagineType ImmagineType { get; set; }

        /// <summary>
        /// Gets or sets the MiniaturaImmagineBase64.
        /// </summary>
        public string MiniaturaImmagineBase64 { get; set; }

        /// <summary> Gets or sets the PathImmagineRaccordo. </summary>
        public string PathImmagineRaccordo { get; set; }

        /// <summary>
        /// Not persisted; carries a Base64 image received on upload before it is saved and
        /// PercorsoImmagine is set.
        /// </summary>
        [NotMapped]
        public string Base64ImageUpload { get; set; }

        /// <summary>
        /// Not persisted; the fields from here down are filled only to show the product or article
        /// the image belongs to.
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        [NotMapped]
        public Prodotto Prodotto { get; set; }

        /// <summary>
        /// Not persisted; null when the image is not linked to an article.
        /// </summary>
        [NotMapped]
        public long? ArticoloId { get; set; }

    }

}
