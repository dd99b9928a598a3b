namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità BancaCab.
    /// </summary>
    public class BancaCab : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the BancaAbi.
        /// </summary>
        public virtual BancaAbi BancaAbi { get; set; }

        /// <summary>
        /// Gets or sets the BancaAbiId.
        /// </summary>
        public Nullable<long> BancaAbiId { get; set; }

        /// <summary>
        /// Gets or sets the Cab.
        /// </summary>
        public string Cab { get; set; }

        /// <summary>
        /// Gets or sets the Filiale.
        /// </summary>
        public string Filiale { get; set; }

        /// <summary>
        /// Gets or sets the Indirizzo.
        /// </summary>
        public string Indirizzo { get; set; }

        /// <summary>
        /// Gets or sets the Cap.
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
    }

}
