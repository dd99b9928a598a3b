/*
 * Software type that owns its commercial modules through a collection, linked back from each
 * module's software type key.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    /// <summary>
    /// Software type that owns the commercial modules.
    /// </summary>
    public class TipoSoftware: BaseAziendaAnagraficaEntity
    {
        public TipoSoftware()
        {
            // Starts as an empty set, so modules can be added before any are loaded.
            ModuliCommerciali = new HashSet<ModuloCommerciale>();
        }


        public SoftwareType SoftwareType { get; set; }


        public virtual ICollection<ModuloCommerciale> ModuliCommerciali { get; set; }


    }
}
