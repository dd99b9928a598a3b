/*
 * Read model for a time slot of a MenuRistorazione on one GiornoSettimanaType day.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneFasciaOraria
{
    public class MenuRistorazioneFasciaOrariaDto : BaseAziendaEntityDto
    {
        public string GiornoSettimanaTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public long MenuRistorazioneId { get; set; }
        public GiornoSettimanaType GiornoSettimanaType { get; set; }
        /// <summary>
        /// Start is a nullable DateTime and the duration is a separate nullable int in whole
        /// minutes, so neither is required.
        /// </summary>
        public DateTime? OrarioInizio { get; set; }
        public int? DurataMinuti { get; set; }
    }
}
