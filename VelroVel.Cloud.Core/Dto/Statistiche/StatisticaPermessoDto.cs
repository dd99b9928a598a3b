/*
 * Read-side view of a visibility permission on a statistic. The grant can point at a user, a
 * permission group or a company, each by a nullable id with a text companion, and
 * IsStatisticaVisibile defaults to false.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaPermessoDto : BaseAziendaEntityDto
	{
		#region Public Properties		
		public string UtenteSoggettoDescrizione { get; set; }
		public string GruppoAbilitativoDescrizione { get; set; }
		public string AziendaPermessoDescrizione { get; set; }
		public string UtenteAspNetUsersUserName { get; set; }
		public long StatisticaId { get; set; }
		/// <summary>
		/// Ricavato dalla statistica proprierari
		/// </summary>
		public string Codice { get; set; }
		public long? UtenteId { get; set; }
		public long? GruppoAbilitativoId { get; set; }
		public long? AziendaPermessoId { get; set; }
		public bool IsStatisticaVisibile { get; set; }
		#endregion
	}
}
