/*
 * Defines the read and save shapes of a ProprietaCausaleDocumentoDettaglio, linked to its
 * ProprietaCausaleDocumento by ProprietaCausaleDocumentoId. Both hold Valore, an optional
 * TipoDocumentoCausaleDocumentoId and MagazzinoId, and a ProprietaCausaleDettaglioType. The read
 * type adds description and flag fields named after the linked records.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoDettaglio
{
    public class ProprietaCausaleDocumentoDettaglioDto : BaseAziendaEntityDto
    {
        public string? ProprietaCausaleDocumentoDescrizione { get; set; }
        public string? TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        public string? TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }
        public string? ProprietaCausaleDettaglioTypeDescrizione { get; set; }
        public string? MagazzinoDescrizione { get; set; }
        /// <summary>
        /// Copies of the parent ProprietaCausaleDocumento's IsValorizza flags, named with its name
        /// as prefix.
        /// </summary>
        public bool ProprietaCausaleDocumentoIsValorizzaValore { get; set; }
        public bool ProprietaCausaleDocumentoIsValorizzaTipoDocumentoCausaleDocumento { get; set; }
        public bool ProprietaCausaleDocumentoIsValorizzaMagazzino { get; set; }

        public string? Codice { get; set; }
        public string? Descrizione { get; set; }

        public long ProprietaCausaleDocumentoId { get; set; }
        public string? Valore { get; set; }
        public long? TipoDocumentoCausaleDocumentoId { get; set; }
        public long? MagazzinoId { get; set; }
        public ProprietaCausaleDettaglioType ProprietaCausaleDettaglioType { get; set; }
    }

    /// <summary>
    /// This save type inherits both code and description. CausaleDocumentoDettaglioDtoSave inherits
    /// only a code.
    /// </summary>
    public class ProprietaCausaleDocumentoDettaglioDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public long ProprietaCausaleDocumentoId { get; set; }
        public string? Valore { get; set; }
        public long? TipoDocumentoCausaleDocumentoId { get; set; }
        public long? MagazzinoId { get; set; }
        public ProprietaCausaleDettaglioType ProprietaCausaleDettaglioType { get; set; }
    }
}
