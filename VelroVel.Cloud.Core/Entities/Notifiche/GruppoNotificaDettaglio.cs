/*
 * Ties one Entita to a notification group through two required keys, with an IsAttiva flag per
 * entity entry in that group.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Notifiche
{
    public class GruppoNotificaDettaglio: BaseAziendaCodiceEntity
    {
        public virtual GruppoNotifica GruppoNotifica { get; set; }
        public long GruppoNotificaId { get; set; }

        public virtual Entita Entita { get; set; }
        public long EntitaId { get; set; }
        public bool IsAttiva { get; set; }

    }
}
