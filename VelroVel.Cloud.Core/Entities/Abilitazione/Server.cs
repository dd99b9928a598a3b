/*
 * Entity Server holding URL strings and an IsPredefinito flag; nothing here checks the URLs or
 * limits how many servers are marked predefinito.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class Server : BaseAziendaAnagraficaEntity
    {
        public string BackendUrl { get; set; }
        public string NotificheUrl { get; set; }
        public bool IsPredefinito { get; set; }
        public string ZefiroExtensionsUrl { get; set; }
    }
}
