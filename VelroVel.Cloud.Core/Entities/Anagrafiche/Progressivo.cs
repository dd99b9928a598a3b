namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Progressivo.
    /// </summary>
    public class Progressivo : BaseAziendaEntity
    {
        /// <summary>
        /// Gets or sets the anno.
        /// </summary>
        public int Anno { get; set; }

        /// <summary>
        /// Gets or sets the tipoDocumento.
        /// </summary>
        public virtual Documenti.TipoDocumento TipoDocumento { get; set; }

        /// <summary>
        /// Gets or sets the TipoDocumentoId.
        /// </summary>
        public long TipoDocumentoId { get; set; }

        /// <summary>
        /// Gets or sets the Sezionale navigation property.
        /// </summary>
        public virtual Sezionale Sezionale { get; set; }

        /// <summary>
        /// Gets or sets the SezionaleId
        /// </summary>
        public long SezionaleId { get; set; }

        /// <summary>
        /// Last number used for this company, year, document type and series; it is read and raised
        /// when a new document is numbered.
        /// </summary>
        public long NumeroProgressivo { get; set; }
    }
}
