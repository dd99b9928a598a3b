/*
 * Describes a default report attachment tied to an entity id and record id, with a note plus lock
 * and distribution flags.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class DefaultReportObject
    {
        public string NomeDefaultReport { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }

        /// <summary>
        /// Validation rejects null, empty or whitespace-only names.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string NomeOriginaleAllegato { get; set; }

        public string Note { get; set; }
        public bool IsBloccato { get; set; }
        public bool IsDistribuibile { get; set; }
    }
}
