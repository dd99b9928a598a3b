/*
 * Read-side and write-side Utente and Azienda ids: four nullable values that [Required] forces to
 * be present before model validation passes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniAttivaClonaUtenteInputObject
    {
        [Required]
        public long? UtenteIdLettura { get; set; }

        [Required]
        public long? UtenteIdScrittura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }

        [Required]
        public long? AziendaScritturaId { get; set; }
    }
}
