/*
 * Filter criteria for a ListaDestinatario, grouped by the Soggetto, Documento and Comanda
 * prefixes. Id sets are stored as single strings named Csv. Totals and last-purchase dates each
 * come with a FiltraSoggettoSearchOperatorType that states how to compare them. Date windows are
 * nullable Da/A pairs, and boolean flags cover destinations and linked subjects.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ListaDestinatarioFiltro : BaseAziendaCodiceEntity
    {
        public virtual ListaDestinatario ListaDestinatario { get; set; }
        public long ListaDestinatarioId { get; set; }
        public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
        public virtual Soggetto Soggetto { get; set; }
        /// <summary>
        /// SoggettoId is nullable, so a filter need not target one specific subject.
        /// </summary>
        public long? SoggettoId { get; set; }
        /// <summary>
        /// Id sets are held as plain strings, and this type does no parsing or checking of their
        /// content.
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
        /// The amount and the operator go together. The operator is a non-nullable enum, so it
        /// holds its default value even when the amount is null.
        /// </summary>
        public decimal? DocumentoTotaleDocumentoPerSoggetto { get; set; }
        public FiltraSoggettoSearchOperatorType TotaleDocumentoPerSoggettoFiltraSoggettoSearchOperatorType { get; set; }
        /// <summary>
        /// Each bound of the date window is nullable independently, which allows open-ended ranges
        /// such as only Da or only A.
        /// </summary>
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
