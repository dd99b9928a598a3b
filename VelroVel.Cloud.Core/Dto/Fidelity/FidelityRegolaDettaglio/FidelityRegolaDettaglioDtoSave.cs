/*
 * Read and save DTOs for a fidelity rule detail. The read DTO begins with a long run of values
 * taken from the detail's rule and from the rule's initiative, campaign and montante type. That
 * run also covers an article, a currency, and Categoria and Reparto paths. The detail's own values
 * come last: FidelityRegolaId, ImportoMinimoPremio, ImportoIntervalloPremio, PremioPunti,
 * PremioImporto and ValutaId. The save DTO holds only those own values.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaDettaglio
{
    public class FidelityRegolaDettaglioDto : BaseAziendaEntityDto
    {
        public string FidelityRegolaCodice { get; set; }

        public string FidelityRegolaDescrizione { get; set; }

        /// <summary>
        /// This enum and FidelityRegolaFidelityTipoBonusType are non-nullable, so each takes the
        /// enum's zero value when not assigned; each also has its own description string.
        /// </summary>
        public FwkEnumeratori.FidelityTipoRegolaType FidelityRegolaFidelityTipoRegolaType { get; set; }

        public string FidelityRegolaFidelityTipoRegolaTypeDescrizione { get; set; }

        public string FidelityRegolaGiorniSettimanaValidita { get; set; }

        public System.DateTime? FidelityRegolaOraGiornoSettimanaValidoDa { get; set; }

        public System.DateTime? FidelityRegolaOraGiornoSettimanaValidoA { get; set; }

        public System.DateTime? FidelityRegolaDataRegolaValidaDa { get; set; }

        public System.DateTime? FidelityRegolaDataRegolaValidaA { get; set; }

        /// <summary>
        /// These decimal values are nullable, so each can be null rather than 0 when the rule
        /// leaves it unset.
        /// </summary>
        public decimal? FidelityRegolaSogliaPuntiBonus { get; set; }

        public decimal? FidelityRegolaPuntiBonus { get; set; }

        public decimal? FidelityRegolaSogliaImportoBonus { get; set; }

        public decimal? FidelityRegolaImportoBonus { get; set; }

        public decimal? FidelityRegolaImportoMinimoErogazionePremio { get; set; }

        public FwkEnumeratori.FidelityTipoBonusType FidelityRegolaFidelityTipoBonusType { get; set; }

        public string FidelityRegolaFidelityTipoBonusTypeDescrizione { get; set; }

        public decimal? FidelityRegolaPuntiStorno { get; set; }

        public decimal? FidelityRegolaImportoStorno { get; set; }

        public System.Int64? FidelityRegolaFidelityIniziativaId { get; set; }

        public System.Int64? FidelityRegolaRepartoId { get; set; }

        public System.Int64? FidelityRegolaCategoriaId { get; set; }

        public System.Int64? FidelityRegolaArticoloId { get; set; }

        //Campi del join
        public System.Int64? FidelityRegolaFidelityIniziativaFidelityCampagnaId { get; set; }

        public System.DateTime? FidelityRegolaFidelityIniziativaDataValiditaDa { get; set; }

        public System.DateTime? FidelityRegolaFidelityIniziativaDataValiditaA { get; set; }

        public System.DateTime? FidelityRegolaFidelityIniziativaDataValiditaMontanteDa { get; set; }

        public System.DateTime? FidelityRegolaFidelityIniziativaDataValiditaMontanteA { get; set; }

        /// <summary>
        /// A plain Int64 among nullable join ids, so a missing value shows as 0, not null.
        /// </summary>
        public System.Int64 FidelityRegolaFidelityIniziativaFidelityTipoMontanteId { get; set; }

        public string FidelityRegolaFidelityIniziativaFidelityCampagnaCodice { get; set; }

        public string FidelityRegolaFidelityIniziativaFidelityCampagnaDescrizione { get; set; }

        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityRegolaFidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }

        public string FidelityRegolaFidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaTypeDescrizione { get; set; }

        public string FidelityRegolaFidelityIniziativaFidelityTipoMontanteCodice { get; set; }

        public string FidelityRegolaFidelityIniziativaFidelityTipoMontanteDescrizione { get; set; }

        public string FidelityRegolaArticoloCodice { get; set; }

        public string FidelityRegolaArticoloDescrizione { get; set; }

        public string ValutaDescrizione { get; set; }

        public string ValutaSimbolo { get; set; }

        /// <summary>
        /// Categoria and Reparto arrive here as path strings, alongside the numeric
        /// FidelityRegolaCategoriaId and FidelityRegolaRepartoId above.
        /// </summary>
        public string CategoriaPath { get; set; }

        public string RepartoPath { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// From here on the fields match FidelityRegolaDettaglioDtoSave one for one; the four
        /// decimals below are non-nullable and hold 0 when not assigned.
        /// </summary>
        public System.Int64 FidelityRegolaId { get; set; }

        public decimal ImportoMinimoPremio { get; set; }

        public decimal ImportoIntervalloPremio { get; set; }

        public decimal PremioPunti { get; set; }

        public decimal PremioImporto { get; set; }

        public System.Int64? ValutaId { get; set; }
    }




    /// <summary>
    /// Carries only the detail's own values; none of the FidelityRegola-prefixed values of the read
    /// DTO are declared here.
    /// </summary>
    public class FidelityRegolaDettaglioDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public System.Int64 FidelityRegolaId { get; set; }

        public decimal ImportoMinimoPremio { get; set; }

        public decimal ImportoIntervalloPremio { get; set; }

        public decimal PremioPunti { get; set; }

        public decimal PremioImporto { get; set; }

        public System.Int64? ValutaId { get; set; }
    }
}
