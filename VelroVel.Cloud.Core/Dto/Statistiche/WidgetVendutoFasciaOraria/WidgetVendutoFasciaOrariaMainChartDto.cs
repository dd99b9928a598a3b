/*
 * Groups the chart data for the five periods. The constructor builds all five MainChartDataDto
 * instances, and each of those builds its own value tree, so a new instance is populated down to
 * empty Series lists. Series themselves still have to be added.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaMainChartDto
	{
		#region Public Properties
		public WidgetVendutoFasciaOrariaMainChartDataDto Annuale { get; set; }
		public WidgetVendutoFasciaOrariaMainChartDataDto Mensile { get; set; }
		public WidgetVendutoFasciaOrariaMainChartDataDto Settimanale { get; set; }
		public WidgetVendutoFasciaOrariaMainChartDataDto Andamentale { get; set; }
		public WidgetVendutoFasciaOrariaMainChartDataDto Giornaliero { get; set; }
		#endregion

		#region Constructors
		public WidgetVendutoFasciaOrariaMainChartDto()
		{
			Annuale = new WidgetVendutoFasciaOrariaMainChartDataDto();
			Mensile = new WidgetVendutoFasciaOrariaMainChartDataDto();
			Settimanale = new WidgetVendutoFasciaOrariaMainChartDataDto();
			Andamentale = new WidgetVendutoFasciaOrariaMainChartDataDto();
			Giornaliero = new WidgetVendutoFasciaOrariaMainChartDataDto();
		}
		#endregion
	}
}
