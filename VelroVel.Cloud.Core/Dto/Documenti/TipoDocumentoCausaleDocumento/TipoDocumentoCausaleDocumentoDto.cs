/*
 * Defines the save and read shapes of a TipoDocumentoCausaleDocumento, which ties one
 * TipoDocumento to one CausaleDocumento by their ids. The save type derives from the EmptyAllowed
 * code-and-description base. The read type adds the linked records' texts and IsCausaleAttiva.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento
{
    using VelroVel.Cloud.Core.Dto.Base;

    public class TipoDocumentoCausaleDocumentoDtoSave : Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long TipoDocumentoId { get; set; }
        public long CausaleDocumentoId { get; set; }
    }

    public class TipoDocumentoCausaleDocumentoDto : BaseAziendaEntityDto
    {
        public string CausaleDocumentoCodice { get; set; }
        public string CausaleDocumentoDescrizione { get; set; }
        public string TipoDocumentoDescrizione { get; set; }
        /// <summary>
        /// The causale's template type, held here as an int rather than as TemplateDocumentoType.
        /// </summary>
        public int CausaleDocumentoTemplateDocumentoType { get; set; }
        public bool IsCausaleAttiva { get; set; }
        public string? Codice { get; set; }
        public string? Descrizione { get; set; }
        public long TipoDocumentoId { get; set; }
        public long CausaleDocumentoId { get; set; }
    }
}
