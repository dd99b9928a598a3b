/*
 * Join row assigning one Entita to one EntitaGruppo; both Ids are non-nullable, so each link needs
 * both ends.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class EntitaGruppoEntita : BaseAziendaEntity
    {
        public virtual EntitaGruppo EntitaGruppo { get; set; }
        public long EntitaGruppoId { get; set; }
        public virtual Entita Entita { get; set; }
        public long EntitaId { get; set; }
    }
}
