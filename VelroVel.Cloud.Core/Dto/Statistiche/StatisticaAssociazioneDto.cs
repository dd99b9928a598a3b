/*
 * Read-side view that links a statistic to an optional menu, document type or other statistic,
 * pairing each id with a text field. Only StatisticaId is non-nullable, so any of the other links
 * may be absent.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaAssociazioneDto : BaseAziendaEntityDto
	{
		#region Public Properties		
		public string StatisticaDescrizione { get; set; }
		public string MenuDescrizione { get; set; }
		public string TipoDocumentoDescrizione { get; set; }
		public string StatisticaAssociataDescrizione { get; set; }
		public string StatisticaAssociataTitolo { get; set; }
		/// <summary>
		/// Ricavato dalla statistica principale
		/// </summary>
		public string Codice { get; set; }
		public long StatisticaId { get; set; }
		public long? MenuId { get; set; }
		public long? TipoDocumentoId { get; set; }
		public long? StatisticaAssociataId { get; set; }
		#endregion
	}
}
