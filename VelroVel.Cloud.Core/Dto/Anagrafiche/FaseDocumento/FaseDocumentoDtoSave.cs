/*
 * Save shape matching FaseDocumentoDto minus the status description text. IsBloccaDocumento and
 * IsSbloccaDocumento are separate booleans, and this type does not tie them to each other.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FaseDocumento
{
    public class FaseDocumentoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public StatusDocumentoType StatusDocumentoType { get; set; }
        public bool IsFaseVisibilePerUtente { get; set; }
        public bool IsMovimentaGiacenza { get; set; }
        public bool IsBloccaDocumento { get; set; }
        public bool IsSbloccaDocumento { get; set; }
    }
}
