/*
 * One recorded time span of an assignment. Start and end are both nullable, so a span can hold
 * only a start, only an end, or neither.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AttivitaAssegnazioneTempo : BaseAziendaCodiceEntity
    {
        public virtual AttivitaAssegnazione AttivitaAssegnazione { get; set; }
        public long AttivitaAssegnazioneId { get; set; }

        public DateTime? DataOraInizioAttivita { get; set; }
        public DateTime? DataOraFineAttivita { get; set; }
    }
}
