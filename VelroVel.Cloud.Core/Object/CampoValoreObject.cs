/*
 * Pairs a field name with nullable value slots of several types, plus increase and decrease
 * amounts and a flag whose name marks those amounts as percentages.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class CampoValoreObject
    {
        public string NomeCampo { get; set; }
        public bool? ValoreBool { get; set; }
        public DateTime? ValoreDateTime { get; set; }
        public string ValoreString { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public int? ValoreInt { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreAumento { get; set; }
        public decimal? ValoreDiminuzione { get; set; }
        public bool IsAumentoDiminuzionePercentuale { get; set; }
    }
}
