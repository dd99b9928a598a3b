using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio
{
    /// <summary>
    /// Pre-bill line for batch insert, update or delete; PrecontoId is nullable, so a line can
    /// arrive without its header id.
    /// </summary>
    public class PrecontoDettaglioDtoIudSave: BaseEntityDtoIudSave
    {
		public long? PrecontoId { get; set; }

		/// <summary>
		/// OrdineDettaglio gives the line position; nothing here checks that positions are unique
		/// or contiguous.
		/// </summary>
		public int OrdineDettaglio { get; set; }

		public long? ProdottoId { get; set; }

		public long? CausaleRigaDocumentoId { get; set; }

		public string DescrizioneArticolo { get; set; }
		public string StoricoProdotto_BarcodeCodice { get; set; }
		/// <summary>
		/// Quantita is decimal, so fractional quantities such as 0.5 of a unit can be stored.
		/// </summary>
		public decimal Quantita { get; set; }
		public long? UnitaMisuraId { get; set; }
		/// <summary>
		/// The price names state what each value includes: unit prices are before discount, with or
		/// without tax, and the row totals are after discount.
		/// </summary>
		public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
		public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
		/// <summary>
		/// A separate unit price with tax kept next to the standard one; both are carried as sent.
		/// </summary>
		public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
		public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
		public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
		public decimal TotalePrezzoRigaImposta { get; set; }
		/// <summary>
		/// Sconto is text read together with ScontoType, so it can hold a value that is not a plain
		/// number.
		/// </summary>
		public string Sconto { get; set; }
		/// <summary>
		/// Purchase cost fields are kept apart from the sale prices on the same line.
		/// </summary>
		public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
		public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
		public long? ImpostaId { get; set; }

		public ScontoType ScontoType { get; set; }

		public string Note { get; set; }
		public long? UtenteVenditaId { get; set; }
        public bool IsPremioFidelity { get; set; }


        /// <summary>
        /// PROPRIETA' PER LA GESTIONE DELLE CONFEZIONI
        /// </summary>
        public decimal? QuantitaCollo { get; set; }


        #region REFERENZE ALLA TABELLA CONTROGO

        public long? CouponRegolaId { get; set; }
        /// <summary>
        /// These coupon flags are stored as given; this class does not make them agree with
        /// CouponRegolaId.
        /// </summary>
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }

        #endregion

        /// <summary>
        /// <para>Custom BUG, serve per correggere tutte quelle righe di vendita in cui il codice barcode del buono virtuale è stato corretto in maniera vevloce dal cliente</para>
        /// <para>Contiene il nuovo codice barcode del buono, così da poter correggere correttamente anche i movimenti che sono gestiti dal db di controgo</para>
        /// <para>Se il valore di questa proprietà non è null si effettua la correzione</para>
        /// </summary>
        public string CodiceBarcodeBuono { get; set; }
    }

    /// <summary>
    /// Slim line view for display, with tax and unit-of-measure descriptions added alongside the
    /// ids.
    /// </summary>
    public class PrecontoDettaglioSmartDto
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
        /// <summary>
        /// Nullable here but non-nullable in PrecontoDettaglioDto, so a missing tax reads as null
        /// in this view and as 0 there.
        /// </summary>
        public decimal? ImpostaPercentuale { get; set; }
        public string ImpostaCodice { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string DescrizioneArticolo { get; set; }

    }
}
