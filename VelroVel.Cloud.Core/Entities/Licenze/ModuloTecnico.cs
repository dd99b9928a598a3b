/*
 * Describes a technical module that belongs to exactly one commercial submodule through a required
 * key, and declares no other members.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class ModuloTecnico: BaseAziendaAnagraficaEntity
    {
        public ModuloTecnico()
        {
        }




        public virtual SottomoduloCommerciale SottomoduloCommerciale { get; set; }
        public long SottomoduloCommercialeId { get; set; }



    }
}
