/*
 * One named series whose Datas is a 48-slot array of nulls exposed as an ICollection. Add and
 * Remove throw NotSupportedException on it, so slots are set by index or the array is replaced.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoSerieDto
	{
		#region Public Properties
		public string Name { get; set; }
		public ICollection<decimal?> Datas { get; set; }
		#endregion

		#region Constructors
		public WidgetVendutoFasciaOrariaMainChartValoreDettaglioGraficoSerieDto()
		{
			Datas = new decimal?[48];
		}
		#endregion
	}
}
