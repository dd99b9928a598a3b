/*
 * A second save shape for a receipt. It has the same header fields as RicevutaDtoIudSave plus
 * FidelityCodice and the flag IsPopolaDMVenditeConScontriniPerData. It nests only detail rows,
 * typed RicevutaDettaglioDtoSave, and has no payment list. It derives from BaseEntityDtoSave
 * rather than BaseEntityDtoIudSave, and its constructor only creates the detail set.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Ricevuta
{
	public class RicevutaDtoSave : BaseEntityDtoSave
	{
		#region -------------------- COSTRUTTORI --------------------
		/// <summary>
		/// Only the detail set is created. This shape has no payment list, so it cannot carry
		/// payments at all.
		/// </summary>
		public RicevutaDtoSave()
		{
			this.RicevutaDettagliDtoSave = new HashSet<RicevutaDettaglioDtoSave>();
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// A plain bool that defaults to false. ScontrinoDettaglioDtoSave has a flag with the same
		/// name, and nothing in this class sets or reads it.
		/// </summary>
		public bool IsPopolaDMVenditeConScontriniPerData { get; set; }

		/// <summary>
		/// FidelityCodice sits beside FidelityId. Both can be set, and this class does not make
		/// them agree.
		/// </summary>
		public string FidelityCodice { get; set; }

		public string Guid { get; set; }

		/// <summary>
		/// As in RicevutaDtoIudSave, Required never fails on a long, so an unset id of 0 passes
		/// validation.
		/// </summary>
		[Required]
		public long TipoDocumentoCausaleDocumentoId { get; set; }

		public DateTime DataOraDocumento { get; set; }

		/// <summary>
		/// An unset NumeroDocumento reads 0. Within this class, that cannot be told apart from a
		/// number that really is 0.
		/// </summary>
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
		/// Typed as ICollection, so a caller can assign a list, another collection or null in place
		/// of the HashSet made by the constructor.
		/// </summary>
		public ICollection<RicevutaDettaglioDtoSave> RicevutaDettagliDtoSave { get; set; }
		#endregion
		#endregion
	}
}
