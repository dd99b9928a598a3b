/*
 * Join row tying one AziendaLegame to one EntitaGruppo; both Id columns are non-nullable long, so
 * each row needs both ends.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class AziendaLegameEntitaGruppo : BaseEntity
    {
        public virtual AziendaLegame AziendaLegame { get; set; }
        public long AziendaLegameId { get; set; }
        public virtual EntitaGruppo EntitaGruppo { get; set; }
        public long EntitaGruppoId { get; set; }
    }
}
