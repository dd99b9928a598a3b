/*
 * Save input for a montante: the card and initiative it belongs to, its decimal value and an
 * optional currency, with code and description from BaseCodiceDescrizioneEmptyAllowedDtoSave.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityMontante
{
    public class FidelityMontanteDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long FidelityId { get; set; }
        public long FidelityIniziativaId { get; set; }
        public decimal ValoreMontante { get; set; }
        public Nullable<long> ValutaId { get; set; }
    }
}
