/*
 * Write model for the same link; both ids are plain long values, so an unset one arrives as 0
 * rather than null.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumentoDettaglio
{
    public class CausaleRigaDocumentoDettaglioDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long CausaleRigaDocumentoId { get; set; }
        public long ProprietaCausaleRigaDocumentoDettaglioId { get; set; }
    }
}
