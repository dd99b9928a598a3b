namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Destinazione.
    /// </summary>
    public class Destinazione : BaseAziendaCodiceEntity
    {
        /// <summary>
        /// Gets or sets the Soggetto.
        /// </summary>
        public virtual Soggetto Soggetto { get; set; }

        /// <summary>
        /// Gets or sets the Soggetto.
        /// </summary>
        public long SoggettoId { get; set; }

        /// <summary>
        /// Gets or sets the soggettoIndirizzo.
        /// </summary>
        public virtual SoggettoIndirizzo SoggettoIndirizzo { get; set; }

        /// <summary>
        /// Gets or sets the SoggettoIndirizzo.
        /// </summary>
        public long SoggettoIndirizzoId { get; set; }

        /// <summary>
        /// Gets or sets the IsPredefinito.
        /// Questo parametro, messo a 1 fa in modo che durante il caricamento dei documenti, il campo Destinazione sia precaricato automaticamente
        /// e vengano impostati il nelle apposite maschere il soggettoindirizzo collegato
        /// </summary>
        public bool IsPredefinito { get; set; }


        /// <summary>
        /// Gets or sets the IsFatturazione.
        /// Questo campo,valorizzabile solo per la tabella SoggettoIndirizzo, fa in modo che questo
        /// indirizzo venga utilizzato come default per la destinazione di fatturazione del soggetto
        /// </summary>
        public bool IsFatturazione { get; set; }
    }

}
