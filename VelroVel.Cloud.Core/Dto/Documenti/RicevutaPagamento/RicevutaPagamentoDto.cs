/*
 * One payment row of a receipt, for reading. It holds the collection method id with its text, the
 * amount collected and the amount still to collect, the two dates, a settled flag and the card
 * fields, with no logic.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento
{
	public class RicevutaPagamentoDto : BaseAziendaEntityDto
	{
		#region -------------------- COSTRUTTORI --------------------
		public RicevutaPagamentoDto()
		{
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		public string ModalitaIncassoDescrizione { get; set; }

		public long RicevutaId { get; set; }

		public long ModalitaIncassoId { get; set; }

		public DateTime? DataScadenza { get; set; }

		/// <summary>
		/// The two amounts are separate decimals. The class neither keeps their sum nor checks one
		/// against the other.
		/// </summary>
		public decimal ImportoIncassato { get; set; }

		public decimal ImportoDaIncassare { get; set; }

		public long? BuonoId { get; set; }

		public DateTime? DataIncasso { get; set; }

		public bool IsSaldatoPagamento { get; set; }

		public string IngenicoAuthCode { get; set; }

		public string IngenicoTicket { get; set; }

		public int? IngenicoTipoCard { get; set; }

		public string Note { get; set; }

		public int? Priorita { get; set; }
		#endregion
	}
}
