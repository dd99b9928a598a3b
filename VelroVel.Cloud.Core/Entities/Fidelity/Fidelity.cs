/*
 * Joins a Soggetto to a FidelityTipo, with activation and deactivation dates and an IsAttiva flag.
 * Through the nullable FidelityPadreId it can point at another Fidelity, so records can form a
 * parent chain.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class Fidelity : BaseAziendaAnagraficaEntity
    {
        public virtual FidelityTipo FidelityTipo { get; set; }
        public Nullable<long> FidelityTipoId { get; set; }
        public virtual Soggetto Soggetto { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<DateTime> DataAttivazione { get; set; }
        public Nullable<DateTime> DataDisattivazione { get; set; }
        /// <summary>
        /// IsAttiva is a separate stored flag, and nothing in this class derives it from the two
        /// dates.
        /// </summary>
        public bool IsAttiva { get; set; }

        public virtual Fidelity FidelityPadre { get; set; }
        public Nullable<long> FidelityPadreId { get; set; }

        /// <summary>
        /// [NotMapped] keeps this list out of the database. It is null until code assigns it.
        /// </summary>
        [NotMapped]
        public List<FidelityIniziativa> FidelitiesIniziativeValideAttive { get; set; }
    }
}
