/*
 * Write model for that link; it builds on BaseCodiceDtoSave rather than
 * BaseCodiceDescrizioneDtoSave, matching the read model's lack of Descrizione.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleRigaDocumentoTemplateDocumento
{
    public class ProprietaCausaleRigaDocumentoTemplateDocumentoDtoSave : BaseCodiceDtoSave
    {
        public long ProprietaCausaleRigaDocumentoId { get; set; }
        public FwkEnumeratori.TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
