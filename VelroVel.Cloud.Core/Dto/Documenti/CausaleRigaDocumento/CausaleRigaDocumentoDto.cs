/*
 * Read model for a CausaleRigaDocumento, holding Codice, Descrizione and a TemplateDocumentoType,
 * with that type's text kept separately in TemplateDocumentoTypeDescrizione.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumento
{
    public class CausaleRigaDocumentoDto : BaseAziendaEntityDto
    {
        public string TemplateDocumentoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public FwkEnumeratori.TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
