/*
 * Write model for a ProprietaCausaleRigaDocumento that adds nothing to
 * BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleRigaDocumento
{
    public class ProprietaCausaleRigaDocumentoDtoSave : BaseCodiceDescrizioneDtoSave
    {

    }
}
