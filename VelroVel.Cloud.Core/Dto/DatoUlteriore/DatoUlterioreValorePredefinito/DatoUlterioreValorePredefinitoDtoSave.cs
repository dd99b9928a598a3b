/*
 * Save shape for a preset DatoUlteriore value: the field id, the IsPredefinito flag and the four
 * value slots, on top of the base code and description.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValorePredefinito
{
    public class DatoUlterioreValorePredefinitoDtoSave : Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long DatoUlterioreId { get; set; }
        public bool IsPredefinito { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; }
    }
}
