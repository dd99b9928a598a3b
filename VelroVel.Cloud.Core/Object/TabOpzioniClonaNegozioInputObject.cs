/*
 * Holds the read-side MagazzinoIdLettura and AziendaLetturaId, each nullable and each required by
 * validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniClonaNegozioInputObject
    {   
        [Required]
        public long? MagazzinoIdLettura { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }
    }
}
