/*
 * Links a GruppoSoggetto to a Reparto. Both keys are nullable, so a row can name only one side or
 * neither.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class GruppoSoggettoReparto : BaseAziendaCodiceEntity
    {
        public virtual GruppoSoggetto GruppoSoggetto { get; set; }
        public long? GruppoSoggettoId { get; set; }

        public virtual Reparto Reparto { get; set; }
        public long? RepartoId { get; set; }
    }
}
