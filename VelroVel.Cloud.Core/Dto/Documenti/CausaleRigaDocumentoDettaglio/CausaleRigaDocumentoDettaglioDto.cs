/*
 * Read model linking a CausaleRigaDocumentoId to a ProprietaCausaleRigaDocumentoDettaglioId, with
 * a Codice and the latter's description copied in for display.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumentoDettaglio
{
    public class CausaleRigaDocumentoDettaglioDto : BaseAziendaEntityDto
    {
        public string ProprietaCausaleRigaDocumentoDettaglioDescrizione { get; set; }
        public string Codice { get; set; }
        public long CausaleRigaDocumentoId { get; set; }
        public long ProprietaCausaleRigaDocumentoDettaglioId { get; set; }
    }
}
