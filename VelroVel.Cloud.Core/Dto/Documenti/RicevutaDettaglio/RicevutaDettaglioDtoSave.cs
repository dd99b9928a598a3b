/*
 * Write shape for one Ricevuta detail row, derived from BaseEntityDtoSave. Besides the row values
 * shared with RicevutaDettaglioDto, it accepts flags and coupon-related fields that the read DTO
 * does not expose. Every bool defaults to false when omitted.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio
{
    public class RicevutaDettaglioDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// This flag has no counterpart in the read or smart detail DTOs.
        /// </summary>
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }
        public long? RicevutaId { get; set; }
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; }
        /// <summary>
        /// IsPremioFidelity and CouponRegolaId also exist only in this save shape.
        /// </summary>
        public bool IsPremioFidelity { get; set; }
        public decimal? QuantitaCollo { get; set; }
        public long? CouponRegolaId { get; set; }
        /// <summary>
        /// The Zefiro_ fields are two bools plus a nullable amount. The amount is null when not
        /// supplied.
        /// </summary>
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }
        public decimal? Zefiro_ImportoCouponDaBruciare { get; set; }
        /// <summary>
        /// CodiceBarcodeBuono is a free string with no format enforced here.
        /// </summary>
        public string CodiceBarcodeBuono { get; set; }
    }
}
