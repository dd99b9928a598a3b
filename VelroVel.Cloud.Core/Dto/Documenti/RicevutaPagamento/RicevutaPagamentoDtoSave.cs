/*
 * The same payment fields as RicevutaPagamentoDtoIudSave, on a BaseEntityDtoSave base.
 * RicevutaDtoSave has no payment list, so no receipt shape here nests this class.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento
{
	public class RicevutaPagamentoDtoSave : BaseEntityDtoSave
	{
		#region -------------------- COSTRUTTORI --------------------
		public RicevutaPagamentoDtoSave()
		{
		}
		#endregion

		#region -------------------- PROPRIETÀ --------------------
		public long RicevutaId { get; set; }

		public long ModalitaIncassoId { get; set; }

		public DateTime? DataScadenza { get; set; }

		public decimal ImportoIncassato { get; set; }

		public decimal ImportoDaIncassare { get; set; }

		public long? BuonoId { get; set; }

		public DateTime? DataIncasso { get; set; }

		/// <summary>
		/// IsSaldatoPagamento is a separate bool, not computed from the two amounts, so it can
		/// disagree with them.
		/// </summary>
		public bool IsSaldatoPagamento { get; set; }

		public string IngenicoAuthCode { get; set; }

		public string IngenicoTicket { get; set; }

		public int? IngenicoTipoCard { get; set; }

		public string Note { get; set; }

		public int? Priorita { get; set; }
		#endregion
	}
}
