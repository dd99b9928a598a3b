/*
 * Links an AreaCompetenza to one record, addressed by EntitaId plus RecordId. RecordId has no
 * navigation property, so nothing in this class ties it to a particular table.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AreaCompetenzaAssociazione : BaseAziendaEntity
    {
        //virtual Entita
        public virtual Entita Entita { get; set; }
        //required
        public long EntitaId { get; set; }
        //required
        public long RecordId { get; set; }

        //virtual areacompetenza
        public virtual AreaCompetenza AreaCompetenza { get; set; }
        //required
        public long AreaCompetenzaId { get; set; }

    }
}
