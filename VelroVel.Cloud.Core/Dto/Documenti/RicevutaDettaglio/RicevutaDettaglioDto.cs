/*
 * Read-side view of one Ricevuta detail row, built on BaseAziendaEntityDto. It combines the row's
 * stored values with display strings and product stock quantities. It has no fields for the
 * coupon, fidelity and barcode data that RicevutaDettaglioDtoSave accepts, so those values do not
 * come back through this shape.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio
{
    public class RicevutaDettaglioDto : BaseAziendaEntityDto
    {
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// QtaGiacenza, QtaImpegnata and QtaOrdinata are extra read-only figures. They have no
        /// counterpart in the save DTO.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public decimal ImpostaPercentuale { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        public string UtenteVenditaSoggettoDescrizione { get; set; }
        public string ImpostaCodice { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        public long ProdottoArticoloId { get; set; }
        public long ProdottoArticoloUnitaMisuraMagazzinoId { get; set; }
        public string CausaleRigaDocumentoCodice { get; set; }
        public string CausaleRigaDocumentoDescrizione { get; set; }
        public long? RicevutaId { get; set; }
        /// <summary>
        /// OrdineDettaglio is a plain int, so an unset row order reads as 0.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        /// <summary>
        /// Unit prices and row totals are stored as separate precomputed decimals. Nothing here
        /// derives one from another, so whoever fills the object keeps them consistent.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        /// <summary>
        /// Purchase-price figures sit beside the sale prices and also default to 0.
        /// </summary>
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; }
        public decimal? QuantitaCollo { get; set; }
    }
}
