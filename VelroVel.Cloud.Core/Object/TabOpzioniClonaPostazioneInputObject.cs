/*
 * Read-side Magazzino, Postazione and Azienda ids; all three are nullable longs that [Required]
 * rejects when null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniClonaPostazioneInputObject
    {
        [Required]
        public long? MagazzinoIdLettura { get; set; }

        [Required]
        public long? PostazioneIdLettura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }

    }
}
