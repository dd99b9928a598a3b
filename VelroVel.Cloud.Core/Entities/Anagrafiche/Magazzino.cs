/*
 * Warehouse record with a shop flag and two optional links to the same CaratteristicaMagazzino
 * type.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Magazzino.
    /// </summary>
    public class Magazzino : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Both navigations target CaratteristicaMagazzino, so each has its own nullable key, and
        /// either one can stay unset.
        /// </summary>
        public virtual CaratteristicaMagazzino CaratteristicaMagazzinoVelocita { get; set; }

        public Nullable<long> CaratteristicaMagazzinoVelocitaId { get; set; }

        public virtual CaratteristicaMagazzino CaratteristicaMagazzinoDimensione { get; set; }

        public Nullable<long> CaratteristicaMagazzinoDimensioneId { get; set; }

        public bool IsNegozio { get; set; }
    }

}
