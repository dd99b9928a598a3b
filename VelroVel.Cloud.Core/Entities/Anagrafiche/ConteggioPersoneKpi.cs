using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class ConteggioPersoneKpi : BaseAziendaAnagraficaEntity
    {

        //virtual UnitaMisura
        public virtual UnitaMisura UnitaMisura { get; set; }
        //NOT required
        public long? UnitaMisuraId { get; set; }





        //required
        public ConteggioPersoneKpiType ConteggioPersoneKpiType { get; set; }

    }
}
