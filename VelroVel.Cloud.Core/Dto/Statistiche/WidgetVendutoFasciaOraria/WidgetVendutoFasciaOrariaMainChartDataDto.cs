/*
 * One chart period: a title, a Labels array that is null by default, and Data, which the
 * constructor builds together with its whole nested tree.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaMainChartDataDto
	{
		#region Public Properties
		public string Titolo { get; set; }
		public string[] Labels { get; set; }
		public WidgetVendutoFasciaOrariaMainChartValoreDto Data { get; set; }
		#endregion

		#region Constructors
		public WidgetVendutoFasciaOrariaMainChartDataDto()
		{
			Data = new WidgetVendutoFasciaOrariaMainChartValoreDto();
		}
		#endregion
	}
}
