namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Comune.
    /// </summary>
    public class Comune : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the Provincia.
        /// </summary>
        public Provincia Provincia { get; set; }

        /// <summary>
        /// Gets or sets the ProvinciaId.
        /// </summary>
        public Nullable<long> ProvinciaId { get; set; }

        /// <summary>
        /// Gets or sets the CAP, è un elenco con i tutti i CAP selezionabili separati da ;. Es. 12345;23456;
        /// </summary>
        public string CAP { get; set; }

        /// <summary>
        /// Gets or sets the Latitudine.
        /// </summary>
        public Nullable<decimal> Latitudine { get; set; }

        /// <summary>
        /// Gets or sets the Longitudine.
        /// </summary>
        public Nullable<decimal> Longitudine { get; set; }
    }

}
