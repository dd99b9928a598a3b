using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio
{
    /// <summary>
    /// Save payload for a pre-bill line; it is the element type of
    /// PrecontoDtoSave.PrecontoDettagliDtoSave.
    /// </summary>
    public class PrecontoDettaglioDtoSave: BaseEntityDtoSave
    {
        /// <summary>
        /// PrecontoId can be null while the line is sent inside its parent pre-bill.
        /// </summary>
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
        /// Flags a line as a fidelity reward; it is stored as given and not checked here.
        /// </summary>
        public bool IsPremioFidelity { get; set; }


        /// <summary>
        /// PROPRIETA' PER LA GESTIONE DELLE CONFEZIONI
        /// </summary>
        public decimal? QuantitaCollo { get; set; }


        #region REFERENZE ALLA TABELLA CONTROGO

        public long? CouponRegolaId { get; set; }
        /// <summary>
        /// The two coupon flags are set independently; this class allows any combination.
        /// </summary>
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }

        #endregion


        #region Appoggi

        /// <summary>
        /// Viene utilizzato per gestire el bruciatir coupon lato BE, inizialmente la variabile Zefiro_IsBruciaturaCouponEseguita viene gestita lato FE ma non credo sia corretto
        /// </summary>
        public decimal? Zefiro_ImportoCouponDaBruciare { get; set; }

        #endregion

        /// <summary>
        /// <para>Custom BUG, serve per correggere tutte quelle righe di vendita in cui il codice barcode del buono virtuale è stato corretto in maniera vevloce dal cliente</para>
        /// <para>Contiene il nuovo codice barcode del buono, così da poter correggere correttamente anche i movimenti che sono gestiti dal db di controgo</para>
        /// <para>Se il valore di questa proprietà non è null si effettua la correzione</para>
        /// </summary>
        public string CodiceBarcodeBuono { get; set; }
    }
}
