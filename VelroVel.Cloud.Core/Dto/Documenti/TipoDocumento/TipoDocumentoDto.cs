/*
 * Defines the save and read shapes of a TipoDocumento, each with a TemplateDocumentoType. The read
 * type matches CausaleDocumentoDto field for field, including the type's text description.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    public class TipoDocumentoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }

    public class TipoDocumentoDto : BaseAziendaEntityDto
    {
        public string TemplateDocumentoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
