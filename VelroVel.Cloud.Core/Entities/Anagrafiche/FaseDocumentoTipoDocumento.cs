using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class FaseDocumentoTipoDocumento : BaseAziendaCodiceEntity
    {
        //virtual FaseDocumento
        public virtual FaseDocumento FaseDocumento { get; set; }
        //required
        public long FaseDocumentoId { get; set; }

        //virtual tipodocumento
        public virtual TipoDocumento TipoDocumento { get; set; }
        //required
        public long TipoDocumentoId { get; set; }

        //required
        public int Ordinamento { get; set; }

        //required
        public bool IsPersonalizzazione { get; set; }

    }
}
