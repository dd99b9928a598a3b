/*
 * Write shape of a timed span for an AttivitaAssegnazione, with both start and end allowed to be
 * null.
 */
using System;

using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AttivitaAssegnazioneTempo
{
    public class AttivitaAssegnazioneTempoDtoSave : BaseCodiceDtoSave
    {
        public long AttivitaAssegnazioneId { get; set; }
        public DateTime? DataOraInizioAttivita { get; set; }
        public DateTime? DataOraFineAttivita { get; set; }

    }
}
