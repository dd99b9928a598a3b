using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class FaseDocumento : BaseAziendaAnagraficaEntity
    {


        //required
        public StatusDocumentoType StatusDocumentoType { get; set; }

        //required
        public bool IsFaseVisibilePerUtente { get; set; }

        //required
        public bool IsMovimentaGiacenza { get; set; }

        //required
        public bool IsBloccaDocumento { get; set; }

        //required
        public bool IsSbloccaDocumento { get; set; }

    }
}
