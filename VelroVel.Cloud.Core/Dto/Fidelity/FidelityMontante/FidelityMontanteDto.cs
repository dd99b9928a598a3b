/*
 * Flat read model of a montante: its own columns at the end, plus copies of fields from related
 * records. Each copied name spells its navigation path, so
 * FidelityFidelityPadreFidelityTipoGiorniValidita reads Fidelity, then FidelityPadre, then
 * FidelityTipo, then GiorniValidita. The related data covers the currency, the card, the card's
 * parent and the types of both, and the initiative with its campaign and montante type.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityMontante
{
    public class FidelityMontanteDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Currency display fields that go with ValutaId at the end; since ValutaId is nullable, a
        /// montante may have no currency to describe.
        /// </summary>
        public string ValutaCodice { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ValutaSimbolo { get; set; }
        /// <summary>
        /// Fields of the card identified by FidelityId. FidelityIsAttiva is a plain bool, so unlike
        /// the nullable ids and dates it cannot express a missing value.
        /// </summary>
        public string FidelityCodice { get; set; }
        public string FidelityDescrizione { get; set; }
        public Nullable<long> FidelityFidelityTipoId { get; set; }
        public Nullable<long> FidelitySoggettoId { get; set; }
        public Nullable<DateTime> FidelityDataAttivazione { get; set; }
        public Nullable<DateTime> FidelityDataDisattivazione { get; set; }
        public bool FidelityIsAttiva { get; set; }
        /// <summary>
        /// Fields of the card's parent. Check the nullable FidelityFidelityPadreId first:
        /// FidelityFidelityPadreIsAttiva is a bool and cannot itself show that there is no parent.
        /// </summary>
        public Nullable<long> FidelityFidelityPadreId { get; set; }
        public string FidelityFidelityPadreCodice { get; set; }
        public string FidelityFidelityPadreDescrizione { get; set; }
        public Nullable<long> FidelityFidelityPadreFidelityTipoId { get; set; }
        public Nullable<long> FidelityFidelityPadreSoggettoId { get; set; }
        public Nullable<DateTime> FidelityFidelityPadreDataAttivazione { get; set; }
        public Nullable<DateTime> FidelityFidelityPadreDataDisattivazione { get; set; }
        public bool FidelityFidelityPadreIsAttiva { get; set; }
        public string FidelitySoggettoDescrizione { get; set; }
        public string FidelityFidelityPadreSoggettoDescrizione { get; set; }
        /// <summary>
        /// Type of the parent card: the validity enum with its text, the day count, the date range
        /// and IsPredefinito. The enum and the bool are non-nullable and likewise have no absent
        /// state.
        /// </summary>
        public FwkEnumeratori.FidelityTipoValiditaType FidelityFidelityPadreFidelityTipoFidelityTipoValiditaType { get; set; }
        public string FidelityFidelityPadreFidelityTipoFidelityTipoValiditaTypeDescrizione { get; set; }
        public Nullable<int> FidelityFidelityPadreFidelityTipoGiorniValidita { get; set; }
        public Nullable<DateTime> FidelityFidelityPadreFidelityTipoDataValiditaDa { get; set; }
        public Nullable<DateTime> FidelityFidelityPadreFidelityTipoDataValiditaA { get; set; }
        public bool FidelityFidelityPadreFidelityTipoIsPredefinito { get; set; }
        /// <summary>
        /// The same type fields for the card itself, in the same order as the parent block.
        /// </summary>
        public FwkEnumeratori.FidelityTipoValiditaType FidelityFidelityTipoFidelityTipoValiditaType { get; set; }
        public string FidelityFidelityTipoFidelityTipoValiditaTypeDescrizione { get; set; }
        public Nullable<int> FidelityFidelityTipoGiorniValidita { get; set; }
        public Nullable<DateTime> FidelityFidelityTipoDataValiditaDa { get; set; }
        public Nullable<DateTime> FidelityFidelityTipoDataValiditaA { get; set; }
        public bool FidelityFidelityTipoIsPredefinito { get; set; }
        /// <summary>
        /// Initiative fields tied to FidelityIniziativaId, including its campaign and its montante
        /// type, whose modality enum comes paired with a text.
        /// </summary>
        public string FidelityIniziativaCodice { get; set; }
        public string FidelityIniziativaDescrizione { get; set; }
        public Nullable<long> FidelityIniziativaFidelityCampagnaId { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaDa { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaA { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaMontanteDa { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaMontanteA { get; set; }
        public long FidelityIniziativaFidelityTipoMontanteId { get; set; }
        public string FidelityIniziativaFidelityCampagnaCodice { get; set; }
        public string FidelityIniziativaFidelityCampagnaDescrizione { get; set; }
        public string FidelityIniziativaFidelityTipoMontanteCodice { get; set; }
        public string FidelityIniziativaFidelityTipoMontanteDescrizione { get; set; }
        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }
        public string FidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// FidelityId and FidelityIniziativaId are the keys the flattened blocks above derive from.
        /// </summary>
        public long FidelityId { get; set; }
        public long FidelityIniziativaId { get; set; }
        public decimal ValoreMontante { get; set; }
        public Nullable<long> ValutaId { get; set; }
    }
}
