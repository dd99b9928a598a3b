/*
 * Subtitle texts, one per view, with the same five names as the range and main chart.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato
{
    public class WidgetFatturatoSottotitoloDto
    {
        public string Annuale { get; set; }
        public string Mensile { get; set; }
        public string Settimanale { get; set; }
        public string Andamentale { get; set; }
        public string Giornaliero { get; set; }
    }
}
