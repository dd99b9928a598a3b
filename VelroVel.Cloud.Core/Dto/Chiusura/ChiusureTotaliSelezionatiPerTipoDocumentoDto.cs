/*
 * For each document type, the Gestionale and Reale amounts, both nullable so absent figures stay
 * null.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiPerTipoDocumentoDto
    {
        public string TipoDocumento { get; set; }
        public decimal? Gestionale { get; set; }
        public decimal? Reale { get; set; }
    }
}
