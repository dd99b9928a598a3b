/*
 * One closure summary row by date, till and warehouse, with warehouse and till as display text,
 * the type with its description, and nullable totals so a missing figure stays null rather than 0.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureRiepilogoPerDataCassaEMagazzinoDto
    {
        public long Id { get; set; }
        public DateTime DataOraChiusura { get; set; }
        public string Magazzino { get; set; }
        public string Cassa { get; set; }
        public FwkEnumeratori.TipoChiusuraType TipoChiusuraType { get; set; }
        public string TipoChiusuraTypeDescrizione { get; set; }
        public decimal? TotaleEffettivo { get; set; }
        public decimal? TotaleTeorico { get; set; }
        public decimal? TotaleECR { get; set; }
        public decimal? Differenza { get; set; }
    }
}
