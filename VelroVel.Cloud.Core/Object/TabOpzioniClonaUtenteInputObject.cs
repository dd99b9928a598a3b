/*
 * Holds the read-side UtenteIdLettura and AziendaLetturaId, both nullable and both required by
 * validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniClonaUtenteInputObject
    {
        [Required]
        public long? UtenteIdLettura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }
    }
}
