namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità SoggettoLegame.
    /// </summary>
    public class SoggettoLegame : BaseAziendaEntity
    {
        /// <summary>
        /// Gets or sets the Soggetto.
        /// </summary>
        public virtual Soggetto Soggetto 
        {
            // Navigation to the first subject of the link; SoggettoId is its key.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Soggetto.
        /// </summary>
        public long SoggettoId 
        {
            // Required key; a link always starts from an existing subject.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SoggettoCollegato.
        /// </summary>
        public virtual Soggetto SoggettoCollegato 
        {
            // The second subject of the link; the two ends stay distinct properties, so direction
            // is kept.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SoggettoCollegato.
        /// </summary>
        public long SoggettoCollegatoId 
        {
            // Required key of the linked subject.
            get;
            set;
        }
    }

}
