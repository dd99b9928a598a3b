/*
 * Holds the read-side MagazzinoIdLettura and AziendaLetturaId, both required by validation despite
 * being nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniRipristinaInputObject
    {
        [Required]
        public long? MagazzinoIdLettura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }
    }
}
