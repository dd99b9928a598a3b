/*
 * Serves as the read-side shape of one non-fiscal receipt line, derived from BaseAziendaEntityDto.
 * It holds the line's ids, prices and totals plus display fields such as ProdottoArticoloCodice
 * and UnitaMisuraSimbolo. Compared with the save types for the same line, it adds FattorinoId and
 * the display fields. It lacks IsPremioFidelity, CouponRegolaId, the Zefiro flags and
 * CodiceBarcodeBuono.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio
{
    public class ScontrinoNonFiscaleDettaglioDto : BaseAziendaEntityDto
    {
        public ScontrinoNonFiscaleDettaglioDto()
        {
        }

		/// <summary>
		/// This is non-nullable, so a line without ImpostaId still reads 0 unless it is set.
		/// </summary>
		public decimal ImpostaPercentuale { get; set; } 
		 
		public string UnitaMisuraSimbolo { get; set; } 
		 
		public string UtenteVenditaSoggettoDescrizione { get; set; } 
		 
		public string ProdottoArticoloCodice { get; set; } 
		 
		public string CausaleRigaDocumentoCodice { get; set; } 
		 
		public string CausaleRigaDocumentoDescrizione { get; set; } 
		 
		public long? ScontrinoNonFiscaleId { get; set; }  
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
		/// This is a third unit price kept apart from the two above, and nothing derives it from
		/// them.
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
		public long? FattorinoId { get; set; }  
		public decimal? QuantitaCollo { get; set; }  

    }
}
