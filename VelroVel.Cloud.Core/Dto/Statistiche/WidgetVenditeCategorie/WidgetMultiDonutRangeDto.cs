/*
 * One text per view of the donut chart, with the same five view names as
 * WidgetMultiDonutMainChartDto.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeCategorie
{
    public class WidgetMultiDonutRangeDto
    {
        public string Annuale { get; set; }
        public string Mensile { get; set; }
        public string Settimanale { get; set; }
        public string Andamentale { get; set; }
        public string Giornaliero { get; set; }
    }
}
