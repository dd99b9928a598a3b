namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità SoggettoIndirizzo.
    /// </summary>
    public class SoggettoIndirizzo : BaseAziendaEntity
    {
        /// <summary>
        /// Gets or sets the Soggetto.
        /// </summary>
        public virtual Soggetto Soggetto { get; set; }

        /// <summary>
        /// Gets or sets the SoggettoId.
        /// </summary>
        public Nullable<long> SoggettoId { get; set; }

        /// <summary>
        /// Gets or sets the Indirizzo.
        /// </summary>
        public string Indirizzo { get; set; }

        /// <summary>
        /// Gets or sets the CAP.
        /// </summary>
        public string CAP { get; set; }

        /// <summary>
        /// Gets or sets the Comune.
        /// </summary>
        public virtual Comune Comune { get; set; }

        /// <summary>
        /// Gets or sets the ComuneId.
        /// </summary>
        public Nullable<long> ComuneId { get; set; }

        /// <summary>
        /// Gets or sets the Provincia.
        /// </summary>
        public Provincia Provincia { get; set; }

        /// <summary>
        /// Gets or sets the ProvinciaId.
        /// </summary>
        public Nullable<long> ProvinciaId { get; set; }

        /// <summary>
        /// Gets or sets the Stato.
        /// </summary>
        public Stato Stato { get; set; }

        /// <summary>
        /// Gets or sets the StatoId.
        /// </summary>
        public Nullable<long> StatoId { get; set; }

        /// <summary>
        /// Gets or sets the NumeroCivico.
        /// </summary>
        public string NumeroCivico { get; set; }

        /// <summary>
        /// Gets or sets the Latitudine.
        /// </summary>
        public string Latitudine { get; set; }

        /// <summary>
        /// Gets or sets the Longitudine.
        /// </summary>
        public string Longitudine { get; set; }

        /// <summary>
        /// Gets or sets the IsIndirizzoPredefinito.
        /// </summary>
        public bool IsIndirizzoPredefinito { get; set; }

        /// <summary>
        /// Gets or sets the Zona.
        /// </summary>
        public virtual Zona Zona { get; set; }

        /// <summary>
        /// Gets or sets the ZonaId.
        /// </summary>
        public Nullable<long> ZonaId { get; set; }

        /// <summary>
        /// Gets or sets the ComuneString.
        /// </summary>
        [NotMapped]
        public string ComuneString { get; set; }

        /// <summary>
        /// Gets or sets the ProvinciaString.
        /// </summary>
        [NotMapped]
        public string ProvinciaString { get; set; }

        /// <summary>
        /// Gets or sets the StatoString.
        /// </summary>
        [NotMapped]
        public string StatoString { get; set; }

        /// <summary>
        /// Gets or sets the IsSettaDestinazioneFatturazione.
        /// </summary>
        [NotMapped]
        public bool IsSettaDestinazioneFatturazione { get; set; }
    }

}
