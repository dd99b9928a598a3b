using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaAssociazioneDtoSave : BaseEntityDtoSave
	{
		#region Public Properties		
		public long StatisticaId { get; set; }
		public long? MenuId { get; set; }
		public long? TipoDocumentoId { get; set; }
		/// <summary>
		/// Statistica su cui navigare al doppio click
		/// </summary>
		public long? StatisticaAssociataId { get; set; }
		#endregion
	}
}
