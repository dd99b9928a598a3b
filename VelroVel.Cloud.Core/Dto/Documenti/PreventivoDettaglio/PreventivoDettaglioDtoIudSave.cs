/*
 * Holds one Preventivo row for the BaseEntityDtoIudSave save path: product, quantity, price,
 * discount and tax fields, plus IsPremioFidelity, the coupon fields and CodiceBarcodeBuono. Unlike
 * PreventivoDettaglioDtoSave it has no StatoAccettazioneRigaPreventivoType, so a copy by property
 * name from that class leaves that value behind.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio
{
    public class PreventivoDettaglioDtoIudSave : BaseEntityDtoIudSave
    {
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }
        public long? PreventivoId { get; set; }
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        /// <summary>
        /// Quantita and the price and total decimals default to 0, and none is computed from
        /// another, so the row totals are stored as given.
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
        /// Nullable, so null stays distinct from 0.
        /// </summary>
        public decimal? QuantitaCollo { get; set; }
        

        /// <summary>
        /// The coupon id is nullable, and the two flags that follow default to false independently
        /// of it.
        /// </summary>
        public long? CouponRegolaId { get; set; }
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }

        public string CodiceBarcodeBuono { get; set; }
    }
}
