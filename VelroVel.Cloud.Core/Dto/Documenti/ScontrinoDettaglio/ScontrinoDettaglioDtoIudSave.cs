/*
 * Holds one receipt line as plain settable properties on top of BaseEntityDtoIudSave, with no
 * logic of its own. It links to its parent through ScontrinoId, and to product, unit, tax,
 * department and coupon rule through nullable ids. Prices, row totals and the discount are
 * independent values: nothing here computes them or checks them against each other. Compared with
 * the non-fiscal line types in this document, it adds the Rt…Reso group, RepartoId and
 * IsPopolaDMVenditeConScontriniPerData.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;


namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio
{
    public class ScontrinoDettaglioDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// The empty constructor leaves every property at its type default: null for strings and
        /// nullable values, 0 for decimals and ints, false for bools.
        /// </summary>
        public ScontrinoDettaglioDtoIudSave()
        {
        }
        
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }
		/// <summary>
		/// This is nullable, so a line can exist without a parent id; this class never fills it in.
		/// </summary>
		public long? ScontrinoId { get; set; }  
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
		public ScontoType ScontoType { get; set; }  
		public string Note { get; set; }  
		public long? UtenteVenditaId { get; set; }  
		public bool IsPremioFidelity { get; set; }  
		/// <summary>
		/// The four Rt…Reso values are independent nullable fields and stay null unless the caller
		/// sets them.
		/// </summary>
		public int? RtNumeroScontrinoReso { get; set; }  
		public int? RtNumeroChiusuraReso { get; set; }  
		public DateTime? RtDataScontrinoReso { get; set; }  
		public string RtMatricolaFiscaleReso { get; set; }  
		public long? RepartoId { get; set; }  
		public decimal? QuantitaCollo { get; set; }  
		public long? CouponRegolaId { get; set; }  
		public bool Zefiro_IsRientroCoupon { get; set; }  
		public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }  
		public string CodiceBarcodeBuono { get; set; }  

    }
}
