namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Stato.
    /// </summary>
    public class Stato : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the DescrizioneStampabile.
        /// </summary>
        public string DescrizioneStampabile { get; set; }

        /// <summary>
        /// Gets or sets the Iso3.
        /// </summary>
        public string Iso3 { get; set; }

        /// <summary>
        /// Gets or sets the CodiceNumerico.
        /// </summary>
        public Nullable<int> CodiceNumerico { get; set; }
    }

}
