/*
 * Save shape for a menu time slot: menu id, weekday enum, optional start time and optional
 * duration in minutes, with Codice inherited.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneFasciaOraria
{
    public class MenuRistorazioneFasciaOrariaDtoSave : BaseCodiceDtoSave
    {
        public long MenuRistorazioneId { get; set; }
        public GiornoSettimanaType GiornoSettimanaType { get; set; }
        public DateTime? OrarioInizio { get; set; }
        public int? DurataMinuti { get; set; }
    }
}
