/*
 * Has the same read and write pattern as the Negozio input, with a Postazione id on each side, six
 * ids in all; each is a long? marked [Required], so validation catches an absent value that a
 * plain long would read as 0.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniAttivaClonaPostazioneInputObject
    {
        [Required]
        public long? MagazzinoIdLettura { get; set; }

        [Required]
        public long? PostazioneIdLettura { get; set; }

        [Required]
        public long? MagazzinoIdScrittura { get; set; }

        [Required]
        public long? PostazioneIdScrittura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }

        [Required]
        public long? AziendaScritturaId { get; set; }
    }
}
