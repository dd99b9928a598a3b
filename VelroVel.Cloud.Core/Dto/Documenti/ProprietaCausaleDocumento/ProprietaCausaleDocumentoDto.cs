/*
 * Defines the save and read shapes of a ProprietaCausaleDocumento. Besides code and description,
 * both carry a Note and three IsValorizza flags.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumento
{
    using VelroVel.Cloud.Core.Dto.Base;

    public class ProprietaCausaleDocumentoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        /// <summary>
        /// The detail DTOs repeat these three flags under names prefixed with
        /// ProprietaCausaleDocumento.
        /// </summary>
        public bool IsValorizzaValore { get; set; }
        public bool IsValorizzaTipoDocumentoCausaleDocumento { get; set; }
        public bool IsValorizzaMagazzino { get; set; }
        public string Note { get; set; }
    }

    public class ProprietaCausaleDocumentoDto : BaseAziendaEntityDto
    {
        public string? Codice { get; set; }
        public string? Descrizione { get; set; }
        public bool IsValorizzaValore { get; set; }
        public bool IsValorizzaTipoDocumentoCausaleDocumento { get; set; }
        public bool IsValorizzaMagazzino { get; set; }
        public string Note { get; set; }
    }
}
