/*
 * Read model tying a ProprietaCausaleRigaDocumentoId to a TemplateDocumentoType, with a Codice and
 * the enum's text in TemplateDocumentoTypeDescrizione; unlike the Dettaglio read model it has no
 * Descrizione.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleRigaDocumentoTemplateDocumento
{
    public class ProprietaCausaleRigaDocumentoTemplateDocumentoDto : BaseAziendaEntityDto
    {
        public string TemplateDocumentoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public long ProprietaCausaleRigaDocumentoId { get; set; }
        public FwkEnumeratori.TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
