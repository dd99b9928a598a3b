/*
 * Serves as the input shape for saving one non-fiscal receipt line, derived from BaseEntityDtoSave
 * and held in ScontrinoNonFiscaleDtoSave.ScontrinoNonFiscaleDettagliDtoSave. Its properties match
 * the IudSave line type one for one, so a field added to one has no counterpart in the other until
 * it is added there as well.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;


namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio
{
    public class ScontrinoNonFiscaleDettaglioDtoSave : BaseEntityDtoSave
    {
        public ScontrinoNonFiscaleDettaglioDtoSave()
        {
        }
		
		public long? ScontrinoNonFiscaleId { get; set; }  
		public int OrdineDettaglio { get; set; }  
		public long? ProdottoId { get; set; }  
		public long? CausaleRigaDocumentoId { get; set; }  
		public string DescrizioneArticolo { get; set; }  
		public string StoricoProdotto_BarcodeCodice { get; set; }  
		/// <summary>
		/// There is no range check here, so zero or negative quantities pass through as given.
		/// </summary>
		public decimal Quantita { get; set; }  
		public long? UnitaMisuraId { get; set; }  
		public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }  
		public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }  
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
		public bool IsPremioFidelity { get; set; }  
		/// <summary>
		/// Unlike Quantita this is nullable, so an unset value reads null rather than 0.
		/// </summary>
		public decimal? QuantitaCollo { get; set; }  
		public long? CouponRegolaId { get; set; }  
		public bool Zefiro_IsRientroCoupon { get; set; }  
		public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }  
		public string CodiceBarcodeBuono { get; set; }  

    }
}
