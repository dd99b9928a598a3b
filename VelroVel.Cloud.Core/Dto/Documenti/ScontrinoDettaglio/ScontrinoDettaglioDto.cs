/*
 * Detail row of a Scontrino, for reading. The row's own fields are preceded by texts, codes and a
 * percentage for linked records, such as UnitaMisuraSimbolo and ProdottoArticoloCodice. At the end
 * come the nullable Rt fields, RepartoId and QuantitaCollo, which stay null until set.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio
{
	public class ScontrinoDettaglioDto : BaseAziendaEntityDto
	{
		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// These leading members are not tied to the ids below, such as ImpostaId or UnitaMisuraId.
		/// Changing an id leaves them unchanged.
		/// </summary>
		public decimal ImpostaPercentuale { get; set; }

		public string UnitaMisuraSimbolo { get; set; }

		public string UtenteVenditaSoggettoDescrizione { get; set; }

		public string ProdottoArticoloCodice { get; set; }

		public string CausaleRigaDocumentoCodice { get; set; }

		public string CausaleRigaDocumentoDescrizione { get; set; }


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

		/// <summary>
		/// The four Rt fields are nullable and independent. Nothing here requires them to be set
		/// together, so any mix of null and set values can be held.
		/// </summary>
		public int? RtNumeroScontrinoReso { get; set; }

		public int? RtNumeroChiusuraReso { get; set; }

		public DateTime? RtDataScontrinoReso { get; set; }

		public string RtMatricolaFiscaleReso { get; set; }

		public long? RepartoId { get; set; }

		/// <summary>
		/// QuantitaCollo is nullable, unlike Quantita, so a missing value stays null rather than
		/// reading 0.
		/// </summary>
		public decimal? QuantitaCollo { get; set; }
		#endregion
	}
}
