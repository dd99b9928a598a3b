/*
 * Defines the save and read shapes of a CausaleDocumentoDettaglio row. The save type inherits only
 * a code from BaseCodiceDtoSave. It carries foreign keys, the raw Valore and IsPersonalizzazione.
 * The read type repeats those same six fields. It adds flattened text and flag fields whose names
 * are prefixed with the related ProprietaCausaleDocumentoDettaglio, ProprietaCausaleDocumento,
 * Magazzino and TipoDocumentoCausaleDocumento.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumentoDettaglio
{
    using VelroVel.Cloud.Core.Dto.Base;

    public class CausaleDocumentoDettaglioDtoSave : Base.DtoSave.BaseCodiceDtoSave
    {
        public long ProprietaCausaleDocumentoDettaglioId { get; set; }
        public long CausaleDocumentoId { get; set; }
        public string? Valore { get; set; }
        public long? TipoDocumentoCausaleDocumentoId { get; set; }
        public long? MagazzinoId { get; set; }
        public bool IsPersonalizzazione { get; set; }
    }

    public class CausaleDocumentoDettaglioDto : BaseAziendaEntityDto
    {
        public string? ProprietaCausaleDocumentoDettaglioDescrizione { get; set; }
        public long? ProprietaCausaleDocumentoDettaglioProprietaCausaleDocumentoId { get; set; }
        public string? ProprietaCausaleDocumentoDettaglioProprietaCausaleDocumentoCodice { get; set; }
        public string? ProprietaCausaleDocumentoDettaglioProprietaCausaleDocumentoDescrizione { get; set; }
        /// <summary>
        /// A plain int here, while ProprietaCausaleDocumentoDettaglioDto types
        /// ProprietaCausaleDettaglioType as an enum. The Descrizione field below holds its text.
        /// </summary>
        public int ProprietaCausaleDocumentoDettaglioProprietaCausaleDettaglioType { get; set; }
        public string? ProprietaCausaleDocumentoDettaglioProprietaCausaleDettaglioTypeDescrizione { get; set; }
        public string? MagazzinoDescrizione { get; set; }
        public string? TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        public string? TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }
        /// <summary>
        /// These three flags repeat the IsValorizza flags of ProprietaCausaleDocumentoDto. Their
        /// names match the three values further down: Valore, TipoDocumentoCausaleDocumentoId and
        /// MagazzinoId.
        /// </summary>
        public bool ProprietaCausaleDocumentoDettaglioProprietaCausaleDocumentoIsValorizzaValore { get; set; }
        public bool ProprietaCausaleDocumentoDettaglioProprietaCausaleDocumentoIsValorizzaTipoDocumentoCausaleDocumento { get; set; }
        public bool ProprietaCausaleDocumentoDettaglioProprietaCausaleDocumentoIsValorizzaMagazzino { get; set; }
        /// <summary>
        /// Beside Valore itself there are two more value strings, this one and ProprietaValore.
        /// Nothing in the type says which one is filled.
        /// </summary>
        public string? ProprietaCausaleDocumentoDettaglioValore { get; set; }
        public string? ProprietaValore { get; set; }

        public string Codice { get; set; }

        /// <summary>
        /// Both ids are required longs, so they read 0 when unset.
        /// </summary>
        public long ProprietaCausaleDocumentoDettaglioId { get; set; }
        public long CausaleDocumentoId { get; set; }
        public string? Valore { get; set; }
        /// <summary>
        /// Nullable, so a row may leave the link to TipoDocumentoCausaleDocumento or Magazzino
        /// empty.
        /// </summary>
        public long? TipoDocumentoCausaleDocumentoId { get; set; }
        public long? MagazzinoId { get; set; }
        public bool IsPersonalizzazione { get; set; }
    }
}
