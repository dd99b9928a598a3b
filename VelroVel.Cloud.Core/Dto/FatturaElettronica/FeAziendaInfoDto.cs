/*
 * Holds an azienda's ragione sociale, tax codes, regime fiscale code, address, province, comune
 * and Pec for electronic invoicing. Every field is a nullable string with no default, so any of
 * them may be null.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    public class FeAziendaInfoDto
    {
        public string? RagioneSociale { get; set; }
        public string? CodiceFiscale { get; set; }
        public string? PartitaIva { get; set; }
        public string? CodiceRegimeFiscale { get; set; }
        public string? Indirizzo { get; set; }
        public string? CAP { get; set; }
        public string? ProvinciaCodice { get; set; }
        public string? ProvinciaDescrizione { get; set; }
        public string? ComuneDescrizione { get; set; }
        public string? Pec { get; set; }
    }
}
