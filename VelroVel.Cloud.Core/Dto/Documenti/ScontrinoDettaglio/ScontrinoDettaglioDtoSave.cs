/*
 * Save shape for one Scontrino detail row. It has the row fields of ScontrinoDettaglioDto without
 * the text members, plus the flag IsPopolaDMVenditeConScontriniPerData. It also has the coupon
 * fields that RicevutaDettaglioDtoIudSave has, with Zefiro_ImportoCouponDaBruciare in addition.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio
{
	public class ScontrinoDettaglioDtoSave : BaseEntityDtoSave
	{
		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// A plain bool on each row that defaults to false. It is separate from the flag of the
		/// same name on RicevutaDtoSave, so setting one does not set the other.
		/// </summary>
		public bool IsPopolaDMVenditeConScontriniPerData { get; set; }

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

		public FwkEnumeratori.ScontoType ScontoType { get; set; }

		public string Note { get; set; }

		public long? UtenteVenditaId { get; set; }

		public bool IsPremioFidelity { get; set; }

		public int? RtNumeroScontrinoReso { get; set; }

		public int? RtNumeroChiusuraReso { get; set; }

		public DateTime? RtDataScontrinoReso { get; set; }

		public string RtMatricolaFiscaleReso { get; set; }

		public long? RepartoId { get; set; }

		public decimal? QuantitaCollo { get; set; }

		public long? CouponRegolaId { get; set; }

		/// <summary>
		/// The two coupon flags and the nullable amount are independent values. This class does not
		/// require the amount when either flag is true, nor clear it when both are false.
		/// </summary>
		public bool Zefiro_IsRientroCoupon { get; set; }

		public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }

		public decimal? Zefiro_ImportoCouponDaBruciare { get; set; }

		public string CodiceBarcodeBuono { get; set; }
		#endregion
	}
}
