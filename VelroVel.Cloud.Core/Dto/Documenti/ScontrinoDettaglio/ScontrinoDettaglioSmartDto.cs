/*
 * Gives a reduced, standalone view of one receipt line: quantity with unit symbol, unit prices,
 * row totals, discount, article, and tax id, percentage, code and description. It has no base
 * class, so it declares its own Id, which reads 0 until set.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio
{
    public class ScontrinoDettaglioSmartDto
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

        public string ArticoloDescrizione { get; set; }
        public long? ArticoloId { get; set; }

        public ScontoType ScontoType { get; set; }

        public long? ImpostaId { get; set; }
        public decimal? ImpostaPercentuale { get; set; }
        public string ImpostaCodice { get; set; }
        public string ImpostaDescrizione { get; set; }

        /// <summary>
        /// This sits alongside ArticoloDescrizione as a separate property, and nothing here keeps
        /// the two equal.
        /// </summary>
        public string DescrizioneArticolo { get; set; }
    }
}
