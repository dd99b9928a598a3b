/*
 * Holds a client's data for electronic invoicing: an Id plus contact, tax, address and naming
 * fields. Apart from Id every member is nullable, so a maintainer must expect any of them to be
 * absent.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    public class FeClienteDto
    {
        /// <summary>
        /// Identificativo anagrafica
        /// </summary>
        public long Id { get; set; }

        public string? CodiceUnivocoUfficio { get; set; }
        public string? EmailPec { get; set; }
        /// <summary>
        /// The country is given twice, as a code and as text, and the two are filled independently.
        /// </summary>
        public string? StatoIso3 { get; set; }
        public string? StatoDescrizione { get; set; }
        public string? PartitaIva { get; set; }
        public string? Email { get; set; }
        public string? EmailAmministrazione { get; set; }
        public string? EmailCommerciale { get; set; }
        public string? CodiceFiscale { get; set; }
        public string? Cap { get; set; }
        public string? Indirizzo { get; set; }
        public string? ComuneDescrizione { get; set; }
        public string? ProvinciaCodice { get; set; }
        public string? ProvinciaDescrizione { get; set; }
        /// <summary>
        /// SoggettoType is nullable and sits beside both Nome/Cognome and RagioneSociale. The type
        /// itself sets no rule about which naming fields are filled.
        /// </summary>
        public SoggettoType? SoggettoType { get; set; }
        public string? Nome { get; set; }
        public string? Cognome { get; set; }
        public string? RagioneSociale { get; set; }
    }
}
