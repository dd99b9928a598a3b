/*
 * Read DTO combining a fidelity card's own columns with those of one of its montante rows. It also
 * carries descriptive values for the subject, initiative, montante type, currency, card type and
 * parent card. The save DTO declares nothing of its own and relies entirely on
 * BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityFidelityMontante
{
    public class FidelityFidelityMontanteDto : BaseAziendaEntityDto
    {
        //Descrizioni
        public string SoggettoDescrizione { get; set; }

        public string FidelityMontanteFidelityIniziativaDescrizione { get; set; }

        public string FidelityMontanteFidelityIniziativaFidelityTipoMontanteDescrizione { get; set; }

        public string FidelityMontanteValutaDescrizione { get; set; }

        public string FidelityTipoDescrizione { get; set; }

        public string FidelityPadreCodice { get; set; }

        public System.DateTime? FidelityMontanteFidelityIniziativaDataValiditaMontanteDa { get; set; }

        public System.DateTime? FidelityMontanteFidelityIniziativaDataValiditaMontanteA { get; set; }

        public System.DateTime? FidelityMontanteFidelityIniziativaDataValiditaDa { get; set; }

        public System.DateTime? FidelityMontanteFidelityIniziativaDataValiditaA { get; set; }

        /// <summary>
        /// Non-nullable enum: if no value is assigned it holds the enum's zero value, not null.
        /// </summary>
        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityMontanteFidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }

        //Campi fidelity
        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public System.Int64? FidelityTipoId { get; set; }

        public System.Int64? SoggettoId { get; set; }

        public System.DateTime? DataAttivazione { get; set; }

        public System.DateTime? DataDisattivazione { get; set; }

        /// <summary>
        /// Nullable here, unlike the bool IsAttiva of FidelityDto, so an unset flag reads as null
        /// rather than false.
        /// </summary>
        public bool? IsAttiva { get; set; }

        public System.Int64? FidelityPadreId { get; set; }

        //Campi fidelityMontante
        public System.Int64? FidelityMontanteId { get; set; }

        /// <summary>
        /// The montante ids in this block are all nullable, so a card with no montante values can
        /// be represented with them left null.
        /// </summary>
        public System.Int64? FidelityMontanteFidelityId { get; set; }

        public System.Int64? FidelityMontanteFidelityIniziativaId { get; set; }

        /// <summary>
        /// Nullable decimal, so null and 0 are distinct states for the montante value.
        /// </summary>
        public decimal? FidelityMontanteValoreMontante { get; set; }

        public System.Int64? FidelityMontanteValutaId { get; set; }

        public string FidelityMontanteDescrizione { get; set; }

        public string FidelityMontanteCodice { get; set; }
    }




    public class FidelityFidelityMontanteDtoSave : BaseCodiceDescrizioneDtoSave
    {
    }
}
