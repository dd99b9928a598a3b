/*
 * Describes the filter criteria used to pick subjects for a recipient list. The criteria fall into
 * three prefixed groups: the subject itself (Soggetto), its documents (Documento), and its orders
 * (Comanda). Lists of ids are carried as single strings. Numeric and date thresholds come with an
 * operator enum, and date windows come as Da/A pairs. The save model repeats every criterion and
 * adds the owning list id.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListaDestinatarioFiltro
{
    /// <summary>
    /// Read model. The unprefixed Soggetto, Documento and Comanda groups hold the same kinds of
    /// criteria, applied to different sources.
    /// </summary>
    public class ListaDestinatarioFiltroDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        /// <summary>
        /// Comes in through the using static import of FwkEnumeratori, as do
        /// FiltraSoggettoSearchOperatorType and the other enums here.
        /// </summary>
        public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
        /// <summary>
        /// Nullable, so null is distinct from a subject id of 0.
        /// </summary>
        public long? SoggettoId { get; set; }
        /// <summary>
        /// Every property ending in Csv is a single string, not a collection. How the ids inside it
        /// are split and parsed is not set by this class.
        /// </summary>
        public string SoggettoZoneIdCsv { get; set; }
        public string SoggettoComuniIdCsv { get; set; }
        public bool SoggettoIsDestinazione { get; set; }
        public bool SoggettoIsSoggettoLegame { get; set; }
        public string SoggettoStatiIdCsv { get; set; }
        public string SoggettoProvinceIdCsv { get; set; }
        public string DocumentoSoggettoZoneIdCsv { get; set; }
        public string DocumentoSoggettoComuniIdCsv { get; set; }
        /// <summary>
        /// A nullable threshold. The operator property on the next line has no Documento prefix but
        /// sits beside it in this group. The enum is non-nullable, so it holds its default member
        /// even when the threshold is null.
        /// </summary>
        public decimal? DocumentoTotaleDocumentoPerSoggetto { get; set; }
        public FiltraSoggettoSearchOperatorType TotaleDocumentoPerSoggettoFiltraSoggettoSearchOperatorType { get; set; }
        /// <summary>
        /// Da and A form an optional date window. Either end may be null, and nothing here requires
        /// Da to be on or before A.
        /// </summary>
        public DateTime? DocumentoDataOraDocumentoDa { get; set; }
        public DateTime? DocumentoDataOraDocumentoA { get; set; }
        public bool DocumentoSoggettoIsDestinazione { get; set; }
        public bool DocumentoSoggettoIsSoggettoLegame { get; set; }
        /// <summary>
        /// Last-purchase dates use the same value-plus-operator pattern as the totals.
        /// </summary>
        public DateTime? ComandaDataOraUltimoAcquisto { get; set; }
        public FiltraSoggettoSearchOperatorType ComandaDataOraUltimoAcquistoFiltraSoggettoSearchOperatorType { get; set; }
        public string DocumentoSoggettoStatiIdCsv { get; set; }
        public string DocumentoSoggettoProvinceIdCsv { get; set; }
        public string ComandaSoggettoZoneIdCsv { get; set; }
        public string ComandaSoggettoComuniIdCsv { get; set; }
        public decimal? ComandaTotaleDocumentoPerSoggetto { get; set; }
        public FiltraSoggettoSearchOperatorType ComandaTotaleDocumentoPerSoggettoFiltraSoggettoSearchOperatorType { get; set; }
        public DateTime? ComandaDataCreazioneComandaDa { get; set; }
        public DateTime? ComandaDataCreazioneComandaA { get; set; }
        public string ComandaOrigineIdCsv { get; set; }
        /// <summary>
        /// Order types are also sent as one string, like the id lists, not as a collection of the
        /// enum.
        /// </summary>
        public string ComandaTipoComandaTypeCsv { get; set; }
        public bool ComandaSoggettoIsDestinazione { get; set; }
        public bool ComandaSoggettoIsSoggettoLegame { get; set; }
        public DateTime? DocumentoDataOraUltimoAcquisto { get; set; }
        public FiltraSoggettoSearchOperatorType DocumentoDataOraUltimoAcquistoFiltraSoggettoSearchOperatorType { get; set; }
        public string ComandaSoggettoStatiIdCsv { get; set; }
        public string ComandaSoggettoProvinceIdCsv { get; set; }
    }

    /// <summary>
    /// Write model. It holds the same criteria, in the same order, as ListaDestinatarioFiltroDto,
    /// so changes to one class must be mirrored in the other. Codice is not declared here.
    /// </summary>
    public class ListaDestinatarioFiltroDtoSave : BaseCodiceDtoSave
    {
        /// <summary>
        /// Nullable, unlike ListaDestinatarioDettaglioDtoSave where the list id is required.
        /// </summary>
        public long? ListaDestinatarioId { get; set; }
        public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
        public long? SoggettoId { get; set; }
        public string SoggettoZoneIdCsv { get; set; }
        public string SoggettoComuniIdCsv { get; set; }
        public bool SoggettoIsDestinazione { get; set; }
        public bool SoggettoIsSoggettoLegame { get; set; }
        public string SoggettoStatiIdCsv { get; set; }
        public string SoggettoProvinceIdCsv { get; set; }
        public string DocumentoSoggettoZoneIdCsv { get; set; }
        public string DocumentoSoggettoComuniIdCsv { get; set; }
        public decimal? DocumentoTotaleDocumentoPerSoggetto { get; set; }
        public FiltraSoggettoSearchOperatorType TotaleDocumentoPerSoggettoFiltraSoggettoSearchOperatorType { get; set; }
        public DateTime? DocumentoDataOraDocumentoDa { get; set; }
        public DateTime? DocumentoDataOraDocumentoA { get; set; }
        public bool DocumentoSoggettoIsDestinazione { get; set; }
        public bool DocumentoSoggettoIsSoggettoLegame { get; set; }
        public DateTime? ComandaDataOraUltimoAcquisto { get; set; }
        public FiltraSoggettoSearchOperatorType ComandaDataOraUltimoAcquistoFiltraSoggettoSearchOperatorType { get; set; }
        public string DocumentoSoggettoStatiIdCsv { get; set; }
        public string DocumentoSoggettoProvinceIdCsv { get; set; }
        public string ComandaSoggettoZoneIdCsv { get; set; }
        public string ComandaSoggettoComuniIdCsv { get; set; }
        public decimal? ComandaTotaleDocumentoPerSoggetto { get; set; }
        public FiltraSoggettoSearchOperatorType ComandaTotaleDocumentoPerSoggettoFiltraSoggettoSearchOperatorType { get; set; }
        public DateTime? ComandaDataCreazioneComandaDa { get; set; }
        public DateTime? ComandaDataCreazioneComandaA { get; set; }
        public string ComandaOrigineIdCsv { get; set; }
        public string ComandaTipoComandaTypeCsv { get; set; }
        public bool ComandaSoggettoIsDestinazione { get; set; }
        public bool ComandaSoggettoIsSoggettoLegame { get; set; }
        public DateTime? DocumentoDataOraUltimoAcquisto { get; set; }
        public FiltraSoggettoSearchOperatorType DocumentoDataOraUltimoAcquistoFiltraSoggettoSearchOperatorType { get; set; }
        public string ComandaSoggettoStatiIdCsv { get; set; }
        public string ComandaSoggettoProvinceIdCsv { get; set; }
    }
}
