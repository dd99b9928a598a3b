/*
 * Save shape for one receipt detail row, nested in RicevutaDtoIudSave. It holds the product and
 * causale ids, quantity, unit, unit and line prices with and without tax, discount, and coupon
 * fields, with no logic and an empty constructor.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio
{
	public class RicevutaDettaglioDtoIudSave : BaseEntityDtoIudSave
	{
		#region -------------------- COSTRUTTORI --------------------
		public RicevutaDettaglioDtoIudSave()
		{
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// RicevutaId is nullable, so a row can hold no receipt id at all.
		/// </summary>
		public long? RicevutaId { get; set; }

		/// <summary>
		/// A plain int that reads 0 when unset. Nothing here keeps values unique or in sequence
		/// within one receipt.
		/// </summary>
		public int OrdineDettaglio { get; set; }

		public long? ProdottoId { get; set; }

		public long? CausaleRigaDocumentoId { get; set; }

		public string DescrizioneArticolo { get; set; }

		public string StoricoProdotto_BarcodeCodice { get; set; }

		public decimal Quantita { get; set; }

		public long? UnitaMisuraId { get; set; }

		/// <summary>
		/// Each price is held both without and with tax as separate decimals. This class does not
		/// derive one from the other, so setting one leaves the other unchanged.
		/// </summary>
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

		public decimal? QuantitaCollo { get; set; }

		public long? CouponRegolaId { get; set; }

		public bool Zefiro_IsRientroCoupon { get; set; }

		public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }

		public string CodiceBarcodeBuono { get; set; }
		#endregion
	}
}
