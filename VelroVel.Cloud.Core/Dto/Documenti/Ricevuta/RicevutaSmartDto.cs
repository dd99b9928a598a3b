/*
 * A compact view of a receipt with no base class. It declares its own Id and AziendaId and keeps a
 * few header fields with their texts. Its detail and payment rows are held as lists of the smaller
 * smart DTOs.
 */
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Ricevuta
{
	public class RicevutaSmartDto
	{
		#region Proprietà
		public long Id { get; set; }

		public long? SoggettoId { get; set; }

		public string SoggettoDescrizione { get; set; }

		public string SoggettoGuid { get; set; }

		public long AziendaId { get; set; }

		public string AziendaDescrizione { get; set; }

		public long SezionaleId { get; set; }

		public string SezionaleDescrizione { get; set; }

		public long NumeroDocumento { get; set; }

		public long? CassaId { get; set; }

		public string CassaDescrizione { get; set; }

		public DateTime DataOraDocumento { get; set; }

		public decimal TotaleDocumento { get; set; }

		public long ValutaId { get; set; }

		public string ValutaSimbolo { get; set; }

		public string FidelityCodice { get; set; }
		public string UtenteCreazioneSoggettoDescrizione { get; set; }
		#endregion

		#region Liste
		/// <summary>
		/// Both lists come from property initializers, so every new instance starts with empty
		/// lists rather than null.
		/// </summary>
		public List<RicevutaDettaglioSmartDto> RicevuteDettagliSmartDto { get; set; } = new List<RicevutaDettaglioSmartDto>();
		public List<RicevutaPagamentoSmartDto> RicevutePagamentiSmartDto { get; set; } = new List<RicevutaPagamentoSmartDto>();
		#endregion
	}
}
