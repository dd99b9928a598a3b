/*
 * Read-side address record. It carries the editable address fields plus four description strings
 * for province, zone, comune and stato, each next to its nullable Id.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Indirizzario
{
    public class IndirizzarioDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string ProvinciaDescrizione { get; set; }
        public string ZonaDescrizione { get; set; }
        public string ComuneDescrizione { get; set; }
        public string StatoDescrizione { get; set; }
        public string Codice { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public System.Nullable<long> ComuneId { get; set; }
        public System.Nullable<long> ProvinciaId { get; set; }
        public System.Nullable<long> StatoId { get; set; }
        public string NumeroCivico { get; set; }
        /// <summary>
        /// Latitudine, Longitudine and Coordinata are separate strings, so this class enforces no
        /// numeric format or range. It also never derives Coordinata from the other two.
        /// </summary>
        public string Latitudine { get; set; }
        public string Longitudine { get; set; }
        public string Coordinata { get; set; }
        public string NumeroCivicoDal { get; set; }
        public string NumeroCivicoAl { get; set; }
        public System.Nullable<long> ZonaId { get; set; }
		
        public IndirizzarioDto()
        {
        }
    }
}
