/*
 * Holds one invoice detail line for writing, plus an optional nested
 * MovimentoMagazzinoTrasportoDtoIudSave with its id. Its line fields match
 * FatturaDettaglioDtoSave, except that Zefiro_ImportoCouponDaBruciare has no counterpart here.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio
{
    public class FatturaDettaglioDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// The object and MovimentoMagazzinoTrasportoId are separate properties; setting one does
        /// not set the other, and both may be null.
        /// </summary>
        public MovimentoMagazzinoTrasportoDtoIudSave MovimentoMagazzinoTrasportoDtoSave { get; set; }
        public long? MovimentoMagazzinoTrasportoId { get; set; }
        public long? FatturaId { get; set; }
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        /// <summary>
        /// Quantita and the price totals are plain decimals with no checks, so zero or negative
        /// values pass through as given.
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
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; }
        public bool IsPremioFidelity { get; set; }
        public decimal? QuantitaCollo { get; set; }
        /// <summary>
        /// CouponRegolaId is nullable while the two Zefiro_ flags default to false, so a line
        /// without coupon data has null and false.
        /// </summary>
        public long? CouponRegolaId { get; set; }
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }
        public string CodiceBarcodeBuono { get; set; }

    }
}
