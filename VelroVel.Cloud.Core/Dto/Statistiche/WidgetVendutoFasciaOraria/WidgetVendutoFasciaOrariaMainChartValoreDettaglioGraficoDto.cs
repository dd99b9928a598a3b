/*
 * Wraps the series of one chart. The constructor makes Series an empty List, so a chart starts
 * with no series and callers add them with Add.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoDto
	{
		#region Public Properties
		public ICollection<WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoSerieDto> Series { get; set; }
		#endregion

		#region Constructors
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoDto()
		{
			Series = new List<WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoSerieDto>();
		}
		#endregion
	}
}
