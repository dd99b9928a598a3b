/*
 * Save shape for closure totals with the same fields as ChiusuraTotaleDto; every decimal starts at
 * 0 and Note starts at null.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraTotale
{
    public class ChiusuraTotaleDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long ChiusuraId { get; set; }
        public decimal TotaleScontriniDGFE { get; set; }
        public decimal TotaleFattureDGFE { get; set; }
        public decimal TotaleScontriniPC { get; set; }
        public decimal TotaleFatturePC { get; set; }
        public decimal TotaleRicevutePC { get; set; }
        public decimal TotalePrecontiPC { get; set; }
        public decimal TotaleMovimentiMagazzinoPC { get; set; }
        public decimal TotaleScontriniAnnullati { get; set; }
        public decimal TotaleFattureAnnullate { get; set; }
        public decimal TotaleRicevuteAnnullate { get; set; }
        public decimal TotalePrecontiAnnullate { get; set; }
        /// <summary>
        /// Plain settable values with no check against the DGFE and PC totals they relate to, so
        /// any combination of totals and differences can be assigned.
        /// </summary>
        public decimal DifferenzaTotaleScontrini { get; set; }
        public decimal DifferenzaTotaleFatture { get; set; }
        public string Note { get; set; }
        public decimal TotaleMovimenti { get; set; }
    }
}
