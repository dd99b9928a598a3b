/*
 * Two title texts, one for Imponibile and one for Ivato.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato
{
    public class WidgetFatturatoTitoloDto
    {
        public string Imponibile { get; set; }
        public string Ivato { get; set; }
    }
}
