/*
 * Row pairing a required Entita with a TabellaPrimaryKey value that has no navigation property and
 * no relationship.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class EntitaAcquisita : BaseAziendaEntity
    {
        public virtual Entita Entita { get; set; }
        public long EntitaId { get; set; }
        public long TabellaPrimaryKey { get; set; }
    }
}
