/*
 * Read shape of a server record: code, description, three URL strings and a default flag, on top
 * of what BaseAziendaEntityDto adds.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.Server
{
    public class ServerDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        public string BackendUrl { get; set; }
        public string NotificheUrl { get; set; }
        public string ZefiroExtensionsUrl { get; set; }
        public bool IsPredefinito { get; set; }
    }
}
