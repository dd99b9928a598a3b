/*
 * Save shape for one receipt payment row, nested in RicevutaDtoIudSave. It has the fields of
 * RicevutaPagamentoDto except ModalitaIncassoDescrizione, and it derives from
 * BaseEntityDtoIudSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento
{
	public class RicevutaPagamentoDtoIudSave : BaseEntityDtoIudSave
	{
		#region -------------------- COSTRUTTORI --------------------
		public RicevutaPagamentoDtoIudSave()
		{
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		/// <summary>
		/// RicevutaId and ModalitaIncassoId are non-nullable and read 0 when unset. DataScadenza,
		/// DataIncasso, BuonoId, IngenicoTipoCard and Priorita read null instead.
		/// </summary>
		public long RicevutaId { get; set; }

		public long ModalitaIncassoId { get; set; }

		public DateTime? DataScadenza { get; set; }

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
