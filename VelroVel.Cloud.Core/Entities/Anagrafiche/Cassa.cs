namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Cassa.
    /// </summary>
    public class Cassa : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the AreaCompetenza.
        /// </summary>
        public virtual AreaCompetenza AreaCompetenza { get; set; }

        /// <summary>
        /// Gets or sets the AreaCompetenzaId.
        /// </summary>
        public Nullable<long> AreaCompetenzaId { get; set; }

        /// <summary>
        /// Gets or sets the Magazzino.
        /// </summary>
        public virtual Magazzino Magazzino { get; set; }

        /// <summary>
        /// Gets or sets the MagazzinoId.
        /// </summary>
        public Nullable<long> MagazzinoId { get; set; }
    }

}
