/*
 * Save input for a fidelity rule. It has the editable settings of FidelityRegolaDto without the
 * display texts, flattened lookups or child collections, plus a GuidDocumento string. Code and
 * description come from BaseCodiceDescrizioneEmptyAllowedDtoSave.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola
{
    public class FidelityRegolaDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public string GuidDocumento { get; set; }
        public Nullable<long> FidelityIniziativaId { get; set; }
        /// <summary>
        /// The three enum properties here are non-nullable, so an omitted value keeps the enum's
        /// default of 0 instead of failing.
        /// </summary>
        public FwkEnumeratori.FidelityTipoRegolaType FidelityTipoRegolaType { get; set; }
        public Nullable<long> RepartoId { get; set; }
        public Nullable<long> CategoriaId { get; set; }
        public Nullable<long> ArticoloId { get; set; }
        public string GiorniSettimanaValidita { get; set; }
        public Nullable<DateTime> OraGiornoSettimanaValidoDa { get; set; }
        public Nullable<DateTime> OraGiornoSettimanaValidoA { get; set; }
        public Nullable<DateTime> DataRegolaValidaDa { get; set; }
        public Nullable<DateTime> DataRegolaValidaA { get; set; }
        /// <summary>
        /// The threshold and amount pairs are nullable, so null, not 0, marks a bonus that is not
        /// set.
        /// </summary>
        public Nullable<decimal> SogliaPuntiBonus { get; set; }
        public Nullable<decimal> PuntiBonus { get; set; }
        public Nullable<decimal> SogliaImportoBonus { get; set; }
        public Nullable<decimal> ImportoBonus { get; set; }
        public Nullable<decimal> ImportoMinimoErogazionePremio { get; set; }
        public FwkEnumeratori.FidelityTipoBonusType FidelityTipoBonusType { get; set; }
        public Nullable<decimal> PuntiStorno { get; set; }
        public Nullable<decimal> ImportoStorno { get; set; }
        public Nullable<long> ValutaId { get; set; }
        public FwkEnumeratori.TipoScontoFidelityType TipoScontoFidelityType { get; set; }
        public Nullable<decimal> ValoreSconto { get; set; }
        public Nullable<long> CouponRegolaId { get; set; }
    }
}
