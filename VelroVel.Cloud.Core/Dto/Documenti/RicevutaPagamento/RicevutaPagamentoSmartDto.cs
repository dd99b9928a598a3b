/*
 * A trimmed payment row used inside RicevutaSmartDto. It holds its id, the collection method id
 * with its text, the due date and the two amounts, with no logic.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento
{
	public class RicevutaPagamentoSmartDto
	{
		#region Proprietà
		public long Id { get; set; }

		public long ModalitaIncassoId { get; set; }

		public string ModalitaIncassoDescrizione { get; set; }

		public DateTime? DataScadenza { get; set; }

		public decimal ImportoIncassato { get; set; }

		public decimal ImportoDaIncassare { get; set; }
		#endregion
	}
}
