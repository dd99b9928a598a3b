/*
 * Splits chart values into Imponibile and Ivato, each with its own bar chart and line chart. The
 * constructor builds both, so neither branch is null on a new instance.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaMainChartValoreDto
	{
		#region Public Properties
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioDto Imponibile { get; set; }
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioDto Ivato { get; set; }
		#endregion

		#region Constructors
		public WidgetVendutoFasciaOrariaMainChartValoreDto()
		{
			Imponibile = new WidgetVendutoFasciaOrariaMainChartValoreDettaglioDto();
			Ivato = new WidgetVendutoFasciaOrariaMainChartValoreDettaglioDto();
		}
		#endregion
	}
}
