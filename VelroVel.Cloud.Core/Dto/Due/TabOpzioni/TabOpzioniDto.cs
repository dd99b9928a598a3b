/*
 * Holds an option as a string key and a string value plus four nullable ids (MagazzinoId, CassaId,
 * PostazioneId, UtenteId), in a read class and a save class with the same six members on different
 * bases.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Due.TabOpzioni
{
    public class TabOpzioniDto : BaseAziendaEntityDto
    {
        public string ChiaveOpzione { get; set; }
        /// <summary>
        /// Kept as text whatever the option means, so any typed value has to be parsed by whoever
        /// reads it.
        /// </summary>
        public string ValoreOpzione { get; set; }
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        public long? PostazioneId { get; set; }
        public long? UtenteId { get; set; }
    }

    public class TabOpzioniDtoSave : BaseEntityDtoSave
    {
        public string ChiaveOpzione { get; set; }
        public string ValoreOpzione { get; set; }
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        public long? PostazioneId { get; set; }
        public long? UtenteId { get; set; }
    }
}
