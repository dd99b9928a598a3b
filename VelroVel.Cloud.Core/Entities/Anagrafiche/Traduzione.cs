/*
 * Translation row for any record: EntitaId selects the entity type, RecordId the record and
 * LinguaId the language.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    public class Traduzione : BaseAziendaAnagraficaEntity
    {
        public virtual Abilitazione.Entita Entita { get; set; }

        public long EntitaId { get; set; }

        public virtual Lingua Lingua { get; set; }

        public long LinguaId { get; set; }

        /// <summary>
        /// RecordId has no navigation property and is read together with EntitaId.
        /// </summary>
        public long RecordId { get; set; }

        public string TraduzioneAggiuntiva1 { get; set; }

        public string TraduzioneAggiuntiva2 { get; set; }
    }

}
