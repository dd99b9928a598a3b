/*
 * Serves as the input shape for saving one non-fiscal receipt line, held in
 * ScontrinoNonFiscaleDtoIudSave.ScontrinoNonFiscaleDettagliDtoSave. Its properties are identical
 * to those of ScontrinoNonFiscaleDettaglioDtoSave; only the base type differs.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;


namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio
{
    public class ScontrinoNonFiscaleDettaglioDtoIudSave : BaseEntityDtoIudSave
    {
        public ScontrinoNonFiscaleDettaglioDtoIudSave()
        {
        }
		
		/// <summary>
		/// The parent id is nullable, and nothing here copies the enclosing header's id into it.
		/// </summary>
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
		public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }  
		/// <summary>
		/// The row totals are supplied values; this class does not compute them from Quantita and
		/// the unit prices.
		/// </summary>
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
		public bool IsPremioFidelity { get; set; }  
		public decimal? QuantitaCollo { get; set; }  
		public long? CouponRegolaId { get; set; }  
		public bool Zefiro_IsRientroCoupon { get; set; }  
		public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }  
		public string CodiceBarcodeBuono { get; set; }  

    }
}
