/*
 * Entity Combinazione with three persisted flags and its CombinazioneDettaglio rows, which the
 * constructor starts as an empty HashSet.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Combinazione : BaseAziendaAnagraficaEntity
    {
        public Combinazione()
        {
            CombinazioniDettagli = new HashSet<CombinazioneDettaglio>();
        }

        public virtual ICollection<CombinazioneDettaglio> CombinazioniDettagli { get; set; }

        /// <summary>
        /// NotMapped, so CombinazioneDescrizioneComposita is never stored or loaded and holds only
        /// what code sets in memory.
        /// </summary>
        [NotMapped]
        public string CombinazioneDescrizioneComposita { get; set; }

        public bool IsRistorazioneDefinizionePrezzo { get; set; }
        public bool IsRistorazioneDefinizionePrezzoMassimo { get; set; }
        public bool IsRistorazioneDefinizioneQuantitaRicetta { get; set; }
    }
}
