/*
 * Save counterpart of StatisticaPermessoDto that keeps only the ids and the visibility flag. A new
 * instance has IsStatisticaVisibile false.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaPermessoDtoSave : BaseEntityDtoSave
	{
		#region Public Properties		
		public long StatisticaId { get; set; }
		public long? UtenteId { get; set; }
		public long? GruppoAbilitativoId { get; set; }
		public long? AziendaPermessoId { get; set; }
		public bool IsStatisticaVisibile { get; set; }
		#endregion
	}
}
