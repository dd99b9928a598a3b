/*
 * Links one Attivita to one GruppoSoggetto. Both keys are non-nullable longs, so every row names
 * both sides.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AttivitaGruppoSoggetto : BaseAziendaCodiceEntity
    {
        public virtual Attivita Attivita { get; set; }
        public long AttivitaId { get; set; }

        public virtual GruppoSoggetto GruppoSoggetto { get; set; }
        public long GruppoSoggettoId { get; set; }
    }
}
