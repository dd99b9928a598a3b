/*
 * Read model of a fidelity rule. It holds its own settings, flattened fields from its initiative,
 * campaign, montante type, article, currency and coupon rule, and two child collections. The
 * settings cover the target ids (RepartoId, CategoriaId, ArticoloId), weekday, hour and date
 * limits, bonus thresholds and amounts, storno values and the discount. Flattened names follow the
 * navigation path; for example, FidelityIniziativaFidelityCampagnaCodice is the initiative's
 * campaign code.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaDettaglio;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaEscludiModalitaIncasso;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola
{
    public class FidelityRegolaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Both child collections start as empty lists, so details and excluded ModalitaIncasso
        /// entries can be added without a null check. The properties are typed ICollection, so
        /// another collection type may be assigned in their place.
        /// </summary>
        public FidelityRegolaDto()
        {
            this.FidelityRegoleDettaglioDto = new List<FidelityRegolaDettaglioDto>();
            this.FidelityRegoleEscludiModalitaIncassoDto = new List<FidelityRegolaEscludiModalitaIncassoDto>();
        }

        /// <summary>
        /// Display texts for the FidelityTipoRegolaType and FidelityTipoBonusType enums further
        /// down.
        /// </summary>
        public string FidelityTipoRegolaTypeDescrizione { get; set; }
        public string FidelityTipoBonusTypeDescrizione { get; set; }
        /// <summary>
        /// Initiative data is nullable because FidelityIniziativaId itself is nullable, so a rule
        /// can exist without an initiative.
        /// </summary>
        public Nullable<long> FidelityIniziativaFidelityCampagnaId { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaDa { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaA { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaMontanteDa { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaMontanteA { get; set; }
        public Nullable<long> FidelityIniziativaFidelityTipoMontanteId { get; set; }
        public string FidelityIniziativaFidelityCampagnaCodice { get; set; }
        public string FidelityIniziativaFidelityCampagnaDescrizione { get; set; }
        /// <summary>
        /// Holds the modality as a plain int, while FidelityIniziativaDto uses the
        /// FidelityTipoMontanteModalitaType enum; compare by casting. Being non-nullable, it cannot
        /// show that there is no initiative.
        /// </summary>
        public int FidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }
        public string FidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaTypeDescrizione { get; set; }
        public string FidelityIniziativaFidelityTipoMontanteCodice { get; set; }
        public string FidelityIniziativaFidelityTipoMontanteDescrizione { get; set; }
        /// <summary>
        /// Display data matching ArticoloId, ValutaId, TipoScontoFidelityType and CouponRegolaId.
        /// </summary>
        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ValutaSimbolo { get; set; }
        public string TipoScontoFidelityTypeDescrizione { get; set; }
        public string CouponRegolaDescrizione { get; set; }
        public string FidelityIniziativaDescrizione { get; set; }
        public string CategoriaPath { get; set; }
        public string RepartoPath { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public Nullable<long> FidelityIniziativaId { get; set; }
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
        /// Thresholds and amounts come in pairs: SogliaPuntiBonus with PuntiBonus, and
        /// SogliaImportoBonus with ImportoBonus. All are nullable decimals, so an unset value is
        /// null rather than zero.
        /// </summary>
        public Nullable<decimal> SogliaPuntiBonus { get; set; }
        public Nullable<decimal> PuntiBonus { get; set; }
        public Nullable<decimal> SogliaImportoBonus { get; set; }
        public Nullable<decimal> ImportoBonus { get; set; }
        public Nullable<decimal> ImportoMinimoErogazionePremio { get; set; }
        public FwkEnumeratori.FidelityTipoBonusType FidelityTipoBonusType { get; set; }
        /// <summary>
        /// PremioFidelityObjectDto carries fields with these names and types, along with
        /// ImportoMinimoErogazionePremio.
        /// </summary>
        public Nullable<decimal> PuntiStorno { get; set; }
        public Nullable<decimal> ImportoStorno { get; set; }
        public Nullable<long> ValutaId { get; set; }
        public FwkEnumeratori.TipoScontoFidelityType TipoScontoFidelityType { get; set; }
        public Nullable<decimal> ValoreSconto { get; set; }
        public Nullable<long> CouponRegolaId { get; set; }
        public ICollection<FidelityRegolaDettaglioDto> FidelityRegoleDettaglioDto { get; set; }
        public ICollection<FidelityRegolaEscludiModalitaIncassoDto> FidelityRegoleEscludiModalitaIncassoDto { get; set; }
    }
}
