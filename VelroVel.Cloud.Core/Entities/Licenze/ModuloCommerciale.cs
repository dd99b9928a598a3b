/*
 * Describes a commercial module bound to a required software type, with free-text notes and its
 * submodules. The submodule set starts empty, so children can be added at once.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class ModuloCommerciale: BaseAziendaAnagraficaEntity
    {
        public ModuloCommerciale()
        {
            SottomoduliCommerciali = new HashSet<SottomoduloCommerciale>();
        }


        public virtual TipoSoftware TipoSoftware { get; set; }
        public long TipoSoftwareId { get; set; }

        public string Note { get; set; }


        public virtual ICollection<SottomoduloCommerciale> SottomoduliCommerciali { get; set; }


    }
}
