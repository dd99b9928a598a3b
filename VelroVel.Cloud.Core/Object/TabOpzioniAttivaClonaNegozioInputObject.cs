/*
 * Read-side and write-side Magazzino and Azienda ids. All four are nullable, so a missing value
 * stays null instead of reading 0, and [Required] then fails model validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniAttivaClonaNegozioInputObject
    {
        [Required]
        public long? MagazzinoIdLettura { get; set; }

        [Required]
        public long? MagazzinoIdScrittura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }

        [Required]
        public long? AziendaScritturaId { get; set; }
    }
}
