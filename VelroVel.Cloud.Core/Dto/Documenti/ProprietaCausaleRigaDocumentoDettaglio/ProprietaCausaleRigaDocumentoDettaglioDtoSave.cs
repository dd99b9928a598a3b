/*
 * Write model adding ProprietaCausaleRigaDocumentoId and the string Valore to
 * BaseCodiceDescrizioneDtoSave; Valore is neither parsed nor checked here.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleRigaDocumentoDettaglio
{
    public class ProprietaCausaleRigaDocumentoDettaglioDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long ProprietaCausaleRigaDocumentoId { get; set; }
        public string Valore { get; set; }
    }
}
