/*
 * Five free-text strings, one for each period in MainChartDto, all null until set.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaRangeDto
	{
		#region Public Properties
		public string Annuale { get; set; }
		public string Mensile { get; set; }
		public string Settimanale { get; set; }
		public string Andamentale { get; set; }
		public string Giornaliero { get; set; }
		#endregion
	}
}
