/*
 * Write model for a CausaleRigaDocumento; it adds only TemplateDocumentoType to what
 * BaseCodiceDescrizioneDtoSave carries.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumento
{
    public class CausaleRigaDocumentoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
