/*
 * Read model for one ProprietaCausaleRigaDocumentoDettaglio entry: Codice, Descrizione and a
 * string Valore under its ProprietaCausaleRigaDocumentoId; Valore is untyped text and is not
 * converted here.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleRigaDocumentoDettaglio
{
    public class ProprietaCausaleRigaDocumentoDettaglioDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long ProprietaCausaleRigaDocumentoId { get; set; }
        public string Valore { get; set; }
    }
}
