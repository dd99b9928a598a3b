/*
 * Save payload linking a statistic to a query, with an order and a group title, built on
 * BaseCodiceDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaQueryDtoSave : BaseCodiceDtoSave
	{
		#region Public Properties		
		public long StatisticaId { get; set; }
		public long QueryId { get; set; }
		public int Ordinamento { get; set; }
		public string TitoloGruppo { get; set; }
		#endregion
	}
}
