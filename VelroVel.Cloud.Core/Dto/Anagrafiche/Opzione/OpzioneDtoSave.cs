/*
 * Save-side option shape whose base allows an empty code and description. It adds four IsInsert
 * flags next to nullable scope Ids and one free-text field.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Opzione
{
    public class OpzioneDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        /// <summary>
        /// Each IsInsert flag is an independent bool. Setting one does not fill the matching Id,
        /// and an Id can be set while its flag stays false.
        /// </summary>
        public bool IsInsertUtenteId { get; set; }
        public bool IsInsertCassaId { get; set; }
        public bool IsInsertGruppoAbilitativoId { get; set; }
        public bool IsInsertAziendaCorrenteId { get; set; }
        public System.Nullable<long> UtenteId { get; set; }
        public System.Nullable<long> CassaId { get; set; }
        public System.Nullable<long> GruppoAbilitativoId { get; set; }
        public string CampoAggiuntivo1 { get; set; }
        public System.Nullable<long> AziendaId { get; set; }
		
        public OpzioneDtoSave()
        {
        }
    }
}
