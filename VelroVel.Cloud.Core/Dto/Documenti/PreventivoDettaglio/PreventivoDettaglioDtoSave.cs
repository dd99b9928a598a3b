/*
 * Holds one Preventivo row in the BaseEntityDtoSave form that PreventivoDtoSave collects in
 * PreventivoDettagliDtoSave. Its members match PreventivoDettaglioDtoIudSave plus
 * StatoAccettazioneRigaPreventivoType, and none has logic, so row totals are stored as given
 * rather than computed from quantity and prices.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio
{
    public class PreventivoDettaglioDtoSave : BaseEntityDtoSave
    {
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }
        /// <summary>
        /// Null until a caller assigns it; nothing here links it to the header whose collection
        /// holds the row.
        /// </summary>
        public long? PreventivoId { get; set; }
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
        public bool IsPremioFidelity { get; set; }
        /// <summary>
        /// When never assigned, this enum holds the member whose value is 0, whichever that is.
        /// </summary>
        public StatoAccettazioneRigaPreventivoType StatoAccettazioneRigaPreventivoType { get; set; }
        public decimal? QuantitaCollo { get; set; }
        public long? CouponRegolaId { get; set; }
        /// <summary>
        /// Both flags default to false and are set independently of CouponRegolaId.
        /// </summary>
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }
        public string CodiceBarcodeBuono { get; set; }
    }
}
