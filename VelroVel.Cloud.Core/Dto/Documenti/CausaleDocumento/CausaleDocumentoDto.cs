/*
 * Defines the save and read shapes of a CausaleDocumento. The save type adds a
 * TemplateDocumentoType to the inherited code and description. The read type also carries Codice,
 * Descrizione and a text description of that type.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    public class CausaleDocumentoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }

    public class CausaleDocumentoDto : BaseAziendaEntityDto
    {
        public string TemplateDocumentoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
