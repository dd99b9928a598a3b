/*
 * Read shape of one timed span of an assignment; start and end are both nullable, so either can be
 * missing.
 */
using VelroVel.Cloud.Core.Dto.Base;

using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AttivitaAssegnazioneTempo
{
    public class AttivitaAssegnazioneTempoDto : BaseAziendaEntityDto
    {

        public string Codice { get; set; }
        public long AttivitaAssegnazioneId { get; set; }
        public DateTime? DataOraInizioAttivita { get; set; }
        public DateTime? DataOraFineAttivita { get; set; }
    }
}
