/*
 * Defines a notification group that owns its detail rows; the detail set starts empty so details
 * can be added straight away.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Notifiche
{
    public class GruppoNotifica: BaseAziendaAnagraficaEntity
    {
        public GruppoNotifica()
        {
            GruppoNotificaDettagli = new HashSet<GruppoNotificaDettaglio>();
        }

        public virtual ICollection<GruppoNotificaDettaglio> GruppoNotificaDettagli { get; set; }
    }
}
