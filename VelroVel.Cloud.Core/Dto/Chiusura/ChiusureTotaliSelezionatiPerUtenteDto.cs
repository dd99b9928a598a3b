/*
 * For each user, a nullable closure end time and a note.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiPerUtenteDto
    {
        public string Utente { get; set; }
        public DateTime? DataOraFine { get; set; }
        public string Note { get; set; }
    }
}
