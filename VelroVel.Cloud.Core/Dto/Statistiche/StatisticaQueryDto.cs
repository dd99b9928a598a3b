/*
 * Read-side view of a query attached to a statistic, carrying both QueryId and a nested QueryDto.
 * Nothing here keeps the two in step, and Ordinamento defaults to 0.
 */
using VelroVel.Cloud.Core.Dto.Statistiche.Query;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaQueryDto : BaseAziendaEntityDto
	{
		#region Public Properties		
		public string StatisticaDescrizione { get; set; }
		public string StatisticaCodice { get; set; }
		public string QueryDescrizione { get; set; }
		public string QueryCodice { get; set; }
		public string Codice { get; set; }
		public long StatisticaId { get; set; }
		public QueryDto QueryDto { get; set; }
		public long QueryId { get; set; }
		public int Ordinamento { get; set; }
		public string TitoloGruppo { get; set; }
		#endregion
	}
}
