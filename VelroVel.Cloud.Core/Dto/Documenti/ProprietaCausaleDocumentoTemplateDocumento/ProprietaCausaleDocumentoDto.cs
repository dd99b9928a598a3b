/*
 * Defines the save and read shapes that link a ProprietaCausaleDocumento to a
 * TemplateDocumentoType. The save type carries a code, the ProprietaCausaleDocumentoId and the
 * enum value. The read type adds the property's codice and descrizione and a text description of
 * the template type.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoTemplateDocumento
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    public class ProprietaCausaleDocumentoTemplateDocumentoDtoSave : Base.DtoSave.BaseCodiceDtoSave
    {
        public long ProprietaCausaleDocumentoId { get; set; }
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }

    public class ProprietaCausaleDocumentoTemplateDocumentoDto : BaseAziendaEntityDto
    {
        public string TemplateDocumentoTypeDescrizione { get; set; }
        public string ProprietaCausaleDocumentoCodice { get; set; }
        public string ProprietaCausaleDocumentoDescrizione { get; set; }
        public string? Codice { get; set; }
        public long ProprietaCausaleDocumentoId { get; set; }
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
