/*
 * Read-side option record. It holds a code, a description, one extra free-text field and optional
 * links to a user, a cash desk and an enabling group, each shown with a description string.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Opzione
{
    public class OpzioneDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string UtenteSoggettoDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public string GruppoAbilitativoDescrizione { get; set; }
        public string AziendaDescrizione { get; set; }
        public string UtenteAspNetUsersUserName { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public System.Nullable<long> UtenteId { get; set; }
        public System.Nullable<long> CassaId { get; set; }
        public System.Nullable<long> GruppoAbilitativoId { get; set; }
        /// <summary>
        /// AziendaId is a plain long here but nullable in the save shape, so a read instance always
        /// holds a number: 0 when unset.
        /// </summary>
        public long AziendaId { get; set; }
        public string CampoAggiuntivo1 { get; set; }
		
        public OpzioneDto()
        {
        }
    }
}
