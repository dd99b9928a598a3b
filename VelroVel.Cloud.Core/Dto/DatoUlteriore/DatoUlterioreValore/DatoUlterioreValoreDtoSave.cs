using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValore
{
    /// <summary>
    /// Bulk put item: a null Id means a new value to insert, a set Id an existing one to update.
    /// </summary>
    public class DatoUlterioreValoreDtoSaveMultiplePut : Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        //Non prendo anche tutti i parametri dal BaseEntityDtoIudSave perché se l'utente definisce degli stdati ulteriori (es. DatoUlterioreValoreLookup) poi lo
        //alla cancellazione perde quelli
        public long? Id { get; set; } 
        public long DatoUlterioreId { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; }
    }

    /// <summary>
    /// Single save payload; it carries no Id, so the target is addressed only by DatoUlterioreId,
    /// EntitaId and RecordId.
    /// </summary>
    public class DatoUlterioreValoreDtoSave : Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        //Non prendo anche tutti i parametri dal BaseEntityDtoIudSave perché se l'utente definisce degli stdati ulteriori (es. DatoUlterioreValoreLookup) poi lo
        //alla cancellazione perde quelli
        public long DatoUlterioreId { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; }
    }
}
