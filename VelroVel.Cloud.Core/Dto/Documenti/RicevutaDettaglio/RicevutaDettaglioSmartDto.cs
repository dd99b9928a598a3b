/*
 * Compact view of a Ricevuta detail row, without a base class, so it declares Id itself. It
 * carries quantity, unit, price, discount and tax values with their display strings.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio
{
    public class RicevutaDettaglioSmartDto
    {
        public long Id { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        /// <summary>
        /// Both ArticoloDescrizione and DescrizioneArticolo are declared, and nothing here ties
        /// them together.
        /// </summary>
        public string ArticoloDescrizione { get; set; }
        public long? ArticoloId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public long? ImpostaId { get; set; }
        /// <summary>
        /// ImpostaPercentuale is nullable here, while RicevutaDettaglioDto declares it as a
        /// non-nullable decimal.
        /// </summary>
        public decimal? ImpostaPercentuale { get; set; }
        public string ImpostaCodice { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string DescrizioneArticolo { get; set; }
    }
}
