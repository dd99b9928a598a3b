/*
 * Read shape for one preconto detail row. It links to its header through the nullable PrecontoId,
 * keeps its position in OrdineDettaglio, and adds display values on top of the stored row fields,
 * such as the tax percentage, unit symbol, seller description, product code, and row cause code
 * and description. Prices appear as unit prices before discount, with and without tax, and as line
 * totals after discount, with and without tax, plus the tax amount.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio
{
    public class PrecontoDettaglioDto: BaseAziendaEntityDto
    {
		public decimal ImpostaPercentuale { get; set; }

		public string UnitaMisuraSimbolo { get; set; }

		public string UtenteVenditaSoggettoDescrizione { get; set; }

		public string ProdottoArticoloCodice { get; set; }

		public string CausaleRigaDocumentoCodice { get; set; }

		public string CausaleRigaDocumentoDescrizione { get; set; }

		public long? PrecontoId { get; set; }

		public int OrdineDettaglio { get; set; }

		public long? ProdottoId { get; set; }

		public long? CausaleRigaDocumentoId { get; set; }

		public string DescrizioneArticolo { get; set; }
		public string StoricoProdotto_BarcodeCodice { get; set; }
		public decimal Quantita { get; set; }
		public long? UnitaMisuraId { get; set; }
		public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
		public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// A second tax-inclusive unit price, kept apart from PrezzoUnitarioSenzaScontoConImposta.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
		public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
		public decimal TotalePrezzoRigaImposta { get; set; }
		public string Sconto { get; set; }
		public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
		public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
		public long? ImpostaId { get; set; }

		public ScontoType ScontoType { get; set; }

		public string Note { get; set; }
		public long? UtenteVenditaId { get; set; }

        /// <summary>
        /// PROPRIETA' PER LA GESTIONE DELLE CONFEZIONI
        /// </summary>
        public decimal? QuantitaCollo { get; set; }
    }
}
