namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Provincia.
    /// </summary>
    public class Provincia : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the Stato.
        /// </summary>
        public virtual Stato Stato { get; set; }

        /// <summary>
        /// Gets or sets the Stato.
        /// </summary>
        public Nullable<long> StatoId { get; set; }

        /// <summary>
        /// Gets or sets the Regione.
        /// </summary>
        public virtual Regione Regione { get; set; }

        /// <summary>
        /// Gets or sets the Regione.
        /// </summary>
        public Nullable<long> RegioneId { get; set; }
    }

}
