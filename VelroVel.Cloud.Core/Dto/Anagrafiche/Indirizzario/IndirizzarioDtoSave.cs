/*
 * Save-side address shape with the same editable fields as the read record but without the four
 * description strings. Its base class is a code-only save type.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Indirizzario
{
    public class IndirizzarioDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDtoSave
    {
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        /// <summary>
        /// Each location Id is nullable, so null means no link. Nothing here checks that the
        /// comune, provincia, stato and zona Ids agree with each other.
        /// </summary>
        public System.Nullable<long> ComuneId { get; set; }
        public System.Nullable<long> ProvinciaId { get; set; }
        public System.Nullable<long> StatoId { get; set; }
        public string NumeroCivico { get; set; }
        public string Latitudine { get; set; }
        public string Longitudine { get; set; }
        public string Coordinata { get; set; }
        public string NumeroCivicoDal { get; set; }
        public string NumeroCivicoAl { get; set; }
        public System.Nullable<long> ZonaId { get; set; }
        
        public IndirizzarioDtoSave()
        {
        }
    }
}
