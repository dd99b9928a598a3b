/*
 * Holds one additional client datum: a description, an optional DatoUlterioreType, and one value
 * slot each for long, decimal, bool, date and string. ValoreBit is the only non-nullable slot, so
 * it reads false when unset.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;

    public class FeDatoUlterioreClienteDto
    {
        public string? DatoUlterioreDescrizione { get; set; }
        public DatoUlterioreType? DatoUlterioreType { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; }
        public string? ValoreStringa { get; set; }
    }
}
