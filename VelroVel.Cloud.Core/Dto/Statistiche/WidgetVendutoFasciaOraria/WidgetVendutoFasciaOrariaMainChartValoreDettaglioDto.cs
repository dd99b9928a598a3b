/*
 * Holds a bar chart and a line chart for one measure, both created by the constructor. Each starts
 * with an empty Series collection ready for
 * WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoSerieDto items.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaMainChartValoreDettaglioDto
	{
		#region Public Properties
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoDto Barchart { get; set; }
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoDto Linechart { get; set; }
		#endregion

		#region Constructors
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioDto()
		{
			Barchart = new WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoDto();
			Linechart = new WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoDto();
		}
		#endregion
	}
}
