/*
 * Axis labels plus chart data. The constructor creates the data, while Labels stays null until
 * set.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeAcquistiMese
{
    public class WidgetVenditeAcquistiMeseMainChartDto
    {
        public string[] Labels { get; set; }
        public WidgetVenditeAcquistiMeseMainChartDataDto Data { get; set; }

        public WidgetVenditeAcquistiMeseMainChartDto()
        {
            Data = new WidgetVenditeAcquistiMeseMainChartDataDto();
        }
    }
}
