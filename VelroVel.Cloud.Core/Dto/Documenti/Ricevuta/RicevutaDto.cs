/*
 * Carries a receipt for reading: the header ids, number, dates and totals, a text member beside
 * many of the linked ids, and the receipt's detail and payment rows as nested DTOs. The class has
 * no logic. A new instance starts with two empty sets, and every other member keeps its type's
 * default until a caller assigns it. The save shapes beside it repeat the same header ids and
 * values but not the text members kept here.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Ricevuta
{
	public class RicevutaDto : BaseAziendaEntityDto
	{
		#region -------------------- COSTRUTTORI --------------------
		/// <summary>
		/// Both sets are created here, so code can add rows or enumerate them right after
		/// construction with no null check. The setters still let a caller replace either set, null
		/// included, so a DTO received from elsewhere may not hold them.
		/// </summary>
		public RicevutaDto()
		{
			this.RicevutaDettagliDto = new HashSet<RicevutaDettaglioDto>();
			this.RicevutaPagamentiDto = new HashSet<RicevutaPagamentoDto>();
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// These text members sit beside ids declared further down, such as CassaDescrizione beside
		/// CassaId. This class does not keep any of them in step with its id, so changing an id
		/// leaves the old text in place until a caller refills it.
		/// </summary>
		public string RecuperoPrezzoListinoTypeDescrizione { get; set; }

		public string RecuperoPrezzoTypeDescrizione { get; set; }

		public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }

		public string TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }

		public string CassaDescrizione { get; set; }

		public string PosizioneDescrizione { get; set; }

		public string PosizionePosizionePadreDescrizione { get; set; }

		public string AziendaDescrizione { get; set; }

		public string SezionaleDescrizione { get; set; }

		public string ValutaDescrizione { get; set; }

		/// <summary>
		/// A non-nullable decimal next to the nullable ImpostaId. With no tax linked it still reads
		/// 0, so a value of 0 cannot tell an unset rate from a zero rate.
		/// </summary>
		public decimal ImpostaPercentuale { get; set; }

		public string MagazzinoDescrizione { get; set; }

		public string PagamentoDescrizione { get; set; }

		public string UtenteCreazioneSoggettoDescrizione { get; set; }

		public string FidelityCodice { get; set; }

		public string SoggettoDescrizione { get; set; }

		public string FaseDocumentoDescrizione { get; set; }

		public string FaseDocumentoCodice { get; set; }

		/// <summary>
		/// As a non-nullable enum, this reads as the enum's zero value when nothing sets it, even
		/// when FaseDocumentoId is null.
		/// </summary>
		public FwkEnumeratori.StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }

		public string ScontoTypeDescrizione { get; set; }

		public bool SoggettoIsCliente { get; set; }

		public bool SoggettoIsFornitore { get; set; }

		public bool SoggettoIsContatto { get; set; }

		public long? TipoDocumentoCausaleDocumentoCausaleDocumentoId { get; set; }

		public string ValutaCodice { get; set; }

		public string ValutaSimbolo { get; set; }


		/// <summary>
		/// The non-nullable ids, such as this one, SezionaleId, ValutaId and ValutaGiornaleId, read
		/// 0 when unset. The long? ids read null. Code that looks for an unset link must use the
		/// matching test for each.
		/// </summary>
		public long TipoDocumentoCausaleDocumentoId { get; set; }

		/// <summary>
		/// An unset DateTime reads DateTime.MinValue, not null. Of the two dates here, only
		/// DataRiferimentoDocumentoEsterno is nullable.
		/// </summary>
		public DateTime DataOraDocumento { get; set; }

		public long NumeroDocumento { get; set; }

		public long SezionaleId { get; set; }

		public long? SoggettoId { get; set; }

		public long? SoggettoIndirizzoId { get; set; }

		public long? SoggettoBancaId { get; set; }

		public long ValutaId { get; set; }

		public long ValutaGiornaleId { get; set; }

		public string Referente { get; set; }

		public string StoricoSoggetto_Nome { get; set; }

		public string StoricoSoggetto_Cognome { get; set; }

		public string StoricoSoggetto_RagioneSociale { get; set; }

		public string StoricoSoggetto_Indirizzo { get; set; }

		public string StoricoSoggetto_NumeroCivico { get; set; }

		public long? StoricoSoggettoComuneId { get; set; }

		public long? StoricoSoggettoProvinciaId { get; set; }

		public long? StoricoSoggettoStatoId { get; set; }

		public string StoricoSoggetto_CAP { get; set; }

		public string StoricoSoggetto_Comune { get; set; }

		public string StoricoSoggetto_Provincia { get; set; }

		public string StoricoSoggetto_Stato { get; set; }

		public string StoricoSoggetto_PartitaIva { get; set; }

		public string StoricoSoggetto_CodiceFiscale { get; set; }

		public string StoricoSoggettoBanca_AbiCodice { get; set; }

		public string StoricoSoggettoBanca_AbiDescrizione { get; set; }

		public string StoricoSoggettoBanca_CabCodice { get; set; }

		public string StoricoSoggettoBanca_CabDescrizione { get; set; }

		public decimal TotaleBaseImponibile { get; set; }

		public decimal TotaleDocumento { get; set; }

		public decimal TotaleImposta { get; set; }

		public decimal TotaleNonImponibile { get; set; }

		public decimal TotaleEsente { get; set; }

		public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }

		public FwkEnumeratori.RecuperoPrezzoType RecuperoPrezzoType { get; set; }

		public long? ListinoId { get; set; }

		public FwkEnumeratori.ScontoType ScontoType { get; set; }

		/// <summary>
		/// Sconto is text, not a number, so any code that computes with it has to parse it.
		/// ScontoType is a separate field, and this class does not tie the two together.
		/// </summary>
		public string Sconto { get; set; }

		public long? ImpostaId { get; set; }

		public long? CassaId { get; set; }

		public long? PosizioneId { get; set; }

		public long? MagazzinoId { get; set; }

		public long? PagamentoId { get; set; }

		public long? FidelityId { get; set; }

		public long? UtenteCreazioneId { get; set; }

		public string Oggetto { get; set; }

		public string Note { get; set; }

		public long? FattorinoId { get; set; }

		public long? MiniComandaId { get; set; }

		public bool IsAsporto { get; set; }

		public string TagUtm { get; set; }

		public long? FaseDocumentoId { get; set; }

		public DateTime? DataRiferimentoDocumentoEsterno { get; set; }

		public string RiferimentoDocumentoEsterno { get; set; }

		public long? MagazzinoSecondarioId { get; set; }
		#endregion

		#region -------------------- ENTITY COLLECTION --------------------
		#region -------------------- VIEW COLLECTION --------------------
		public ICollection<RicevutaDettaglioDto> RicevutaDettagliDto { get; set; }

		public ICollection<RicevutaPagamentoDto> RicevutaPagamentiDto { get; set; }

		#endregion
		#endregion
	}
}
