/*
 * Two title strings, one for Imponibile and one for Ivato, both null by default.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria
{
	public class WidgetVendutoFasciaOrariaTitoloDto
	{
		#region Public Properties
		public string Imponibile { get; set; }
		public string Ivato { get; set; }
		#endregion
	}
}
