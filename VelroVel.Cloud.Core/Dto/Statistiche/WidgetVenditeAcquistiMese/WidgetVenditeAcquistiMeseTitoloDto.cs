/*
 * Three title texts, for Imponibile, Ivato and Quantita.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeAcquistiMese
{
    public class WidgetVenditeAcquistiMeseTitoloDto
    {
        public string Imponibile { get; set; }
        public string Ivato { get; set; }
        public string Quantita { get; set; }
    }
}
