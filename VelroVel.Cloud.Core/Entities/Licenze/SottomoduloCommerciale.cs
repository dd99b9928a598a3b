/*
 * Describes a commercial submodule under a required commercial module, owning its technical
 * modules. That set starts empty, so children can be added right away.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class SottomoduloCommerciale: BaseAziendaAnagraficaEntity
    {
        public SottomoduloCommerciale()
        {
            ModuliTecnici = new HashSet<ModuloTecnico>();
        }


        public virtual ModuloCommerciale ModuloCommerciale { get; set; }
        public long ModuloCommercialeId { get; set; }

        public virtual ICollection<ModuloTecnico> ModuliTecnici { get; set; }


    }
}
