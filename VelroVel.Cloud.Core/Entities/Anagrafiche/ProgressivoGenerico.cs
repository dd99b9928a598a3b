using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class ProgressivoGenerico : BaseAziendaEntity
    {
        //required
        public int Anno { get; set; }

        //required
        public ProgressivoGenericoType ProgressivoGenericoType { get; set; }

        //required
        public long NumeroProgressivo { get; set; }

    }
}
