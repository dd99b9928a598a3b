/*
 * Holds a receipt for saving together with its detail and payment rows in one object. The header
 * fields repeat those of RicevutaDto without its text members, and the shape adds a Guid string.
 * Both row lists are carried as their own save DTOs. Apart from the empty sets made in the
 * constructor there is no logic, so every value stays exactly as the caller set it.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Ricevuta
{
	public class RicevutaDtoIudSave : BaseEntityDtoIudSave
	{
		#region -------------------- COSTRUTTORI --------------------
		/// <summary>
		/// Both lists start as empty sets, so a header with no rows holds empty sets rather than
		/// null. A caller that assigns null to either replaces them.
		/// </summary>
		public RicevutaDtoIudSave()
		{
			this.RicevutaDettagliDtoSave = new HashSet<RicevutaDettaglioDtoIudSave>();
			this.RicevutaPagamentiDtoSave = new HashSet<RicevutaPagamentoDtoIudSave>();
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// Guid is a plain string. Nothing here fills it or checks its format, so an unset value
		/// stays null.
		/// </summary>
		public string Guid { get; set; }

		/// <summary>
		/// Required only rejects null, and a long is never null. Validation therefore accepts any
		/// value here, including the 0 an unset id reads as.
		/// </summary>
		[Required]
		public long TipoDocumentoCausaleDocumentoId { get; set; }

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

		/// <summary>
		/// The five totals are independent decimals. This class does not check how they relate, so
		/// any agreement between them depends on the code that fills them.
		/// </summary>
		public decimal TotaleBaseImponibile { get; set; }

		public decimal TotaleDocumento { get; set; }

		public decimal TotaleImposta { get; set; }

		public decimal TotaleNonImponibile { get; set; }

		public decimal TotaleEsente { get; set; }

		public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }

		public FwkEnumeratori.RecuperoPrezzoType RecuperoPrezzoType { get; set; }

		public long? ListinoId { get; set; }

		public FwkEnumeratori.ScontoType ScontoType { get; set; }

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
		/// <summary>
		/// Detail rows here have a nullable RicevutaId. The payment save rows below have a plain
		/// long RicevutaId, which reads 0 when unset.
		/// </summary>
		public ICollection<RicevutaDettaglioDtoIudSave> RicevutaDettagliDtoSave { get; set; }

		public ICollection<RicevutaPagamentoDtoIudSave> RicevutaPagamentiDtoSave { get; set; }
		#endregion
		#endregion
	}
}
