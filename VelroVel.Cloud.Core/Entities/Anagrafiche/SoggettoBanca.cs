namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità SoggettoBanca.
    /// </summary>
    public class SoggettoBanca : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Navigation to the owner subject; SoggettoId below is nullable, so the bank row may have
        /// no owner.
        /// </summary>
        public virtual Soggetto Soggetto { get; set; }

        /// <summary>
        /// Gets or sets the SoggettoId.
        /// </summary>
        public Nullable<long> SoggettoId { get; set; }

        /// <summary>
        /// Gets or sets the BancaCab.
        /// </summary>
        public virtual BancaCab BancaCab { get; set; }

        /// <summary>
        /// Gets or sets the BancaCabId.
        /// </summary>
        public long BancaCabId { get; set; }

        /// <summary>
        /// Gets or sets the ContoCorrente.
        /// </summary>
        public string ContoCorrente { get; set; }

        /// <summary>
        /// Gets or sets the Cin.
        /// </summary>
        public string Cin { get; set; }

        /// <summary>
        /// Gets or sets the Sia.
        /// </summary>
        public string Sia { get; set; }

        /// <summary>
        /// Gets or sets the Iban.
        /// </summary>
        public string Iban { get; set; }

        /// <summary>
        /// Gets or sets the Swift.
        /// </summary>
        public string Swift { get; set; }

        /// <summary>
        /// Gets or sets the IsPredefinito.
        /// </summary>
        public bool IsPredefinito { get; set; }

        /// <summary>
        /// Keeps the bank details stored but excludes them from selection.
        /// </summary>
        public bool IsNonUtilizzare { get; set; }
    }


}
