/*
 * Carries a montante update request keyed by fidelity card code. Required rejects a null or blank
 * code, but the decimal and long fields are non-nullable, so omitted values pass as zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class AggiornaMontanteFidelityInputDtoSave
    {
        [Required]
        public string CodiceTesseraFidelity { get; set; }
        [Required]
        public decimal ValoreMontanteTransazione { get; set; }
        [Required]
        public long FidelityIniziativaId { get; set; }
        [Required]
        public long FidelityTipoTransazioneId { get; set; }
        public Nullable<long> ValutaValoreMontanteTransazioneId { get; set; }
        public string Note { get; set; }
    }
}
