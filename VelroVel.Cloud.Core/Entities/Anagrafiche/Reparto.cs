namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Reparto.
    /// </summary>
    public class Reparto : BaseAziendaAnagraficaEntity, IBasePathEntity
    {
        /// <summary>
        /// Gets or sets the RepartoPadre.
        /// </summary>
        public virtual Reparto RepartoPadre { get; set; }

        /// <summary>
        /// Gets or sets the RepartoPadreId.
        /// </summary>
        public Nullable<long> RepartoPadreId { get; set; }

        /// <summary>
        /// Gets or sets the Path.
        /// </summary>
        [NotMapped]
        public string Path { get; set; }

    }

}
