/*
 * Read and write scopes for a TabOpzioni change-tracking operation: the export type and both
 * Azienda ids are required, while the Magazzino, Postazione, Utente and Cassa ids on each side are
 * optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniChangeTrackingInputObject
    {
        /// <summary>
        /// The enum is nullable so that [Required] can detect an omitted value instead of accepting
        /// the enum's zero member.
        /// </summary>
        [Required] 
        public FwkEnumeratori.TabOpzioniTipoEsportazioneType? TabOpzioniTipoEsportazioneType { get; set; }

        [Required]
        public long? AziendaLetturaId { get; set; }
        /// <summary>
        /// These four read-side ids are optional, so a null here is valid input, unlike the
        /// required Azienda id above.
        /// </summary>
        public long? MagazzinoIdLettura { get; set; }
        public long? PostazioneIdLettura { get; set; }
        public long? UtenteIdLettura { get; set; }
        public long? CassaIdLettura { get; set; }

        [Required]
        public long? AziendaScritturaId { get; set; }
        public long? MagazzinoIdScrittura { get; set; }
        public long? PostazioneIdScrittura { get; set; }
        public long? UtenteIdScrittura { get; set; }
        public long? CassaIdScrittura { get; set; }
    }
}
