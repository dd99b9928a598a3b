/*
 * Root of the sales-by-time-slot widget payload. Unlike the nested chart types, it creates none of
 * Titolo, Range or MainChart, so each is null until assigned.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaDto
	{
		#region Public Properties
		public string Id { get; set; }
		public WidgetVendutoFasciaOrariaTitoloDto Titolo { get; set; }
		public WidgetVendutoFasciaOrariaRangeDto Range { get; set; }
		public WidgetVendutoFasciaOrariaMainChartDto MainChart { get; set; }
		public DateTime DataInizio { get; set; }
		public DateTime DataFine { get; set; }
		#endregion
	}
}
