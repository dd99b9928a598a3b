/*
 * Calendar details held as strings: week of year (plain and ISO), month number, quarter and day of
 * year.
 */
namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato
{
    public class WidgetFatturatoInfoDto
    {
        public string NumeroSettimanaAnno { get; set; }
        public string NumeroSettimanaAnnoIso { get; set; }
        public string NumeroMese { get; set; }
        public string QuartoNellAnno { get; set; }
        public string GiornoNellAnno { get; set; }
    }
}
