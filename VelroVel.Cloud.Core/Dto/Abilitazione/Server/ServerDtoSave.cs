/*
 * Write shape of a server record; unlike ServerDto it declares no Codice or Descrizione of its
 * own.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.Server
{
    public class ServerDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string BackendUrl { get; set; }
        public string NotificheUrl { get; set; }
        public bool IsPredefinito { get; set; }
        public string ZefiroExtensionsUrl { get; set; }

    }
}
