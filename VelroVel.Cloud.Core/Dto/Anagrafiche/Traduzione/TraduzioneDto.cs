/*
 * Read model for a translation of one record, identified by EntitaId, RecordId and LinguaId. It
 * carries code, description, two extra translation strings and the language description.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Traduzione
{
    public class TraduzioneDto : Base.BaseAziendaEntityDto
    {
        public string LinguaDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Entity navigation properties sit inside the DTO next to their ids; they are virtual and
        /// typed as entity classes, not DTOs.
        /// </summary>
        public virtual Entities.Abilitazione.Entita Entita { get; set; }
        public long EntitaId { get; set; }
        public virtual Entities.Anagrafiche.Lingua Lingua { get; set; }
        public long LinguaId { get; set; }
        public long RecordId { get; set; }

        public string TraduzioneAggiuntiva1 { get; set; }

        public string TraduzioneAggiuntiva2 { get; set; }


        public TraduzioneDto()
        {
        }
    }
}
