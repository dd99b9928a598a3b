/*
 * Read DTO whose rows combine a card's code, subject and activity dates with values from its
 * parent card. Each row also holds a montante value and currency, and the initiative, campaign and
 * montante modality linked to it. It derives from BaseEntityDto rather than BaseAziendaEntityDto,
 * unlike the other read DTOs here. Its save counterpart declares no members.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.VwFidelitySaldoNoAzienda
{
    public class VwFidelitySaldoNoAziendaDto : BaseEntityDto
    {
        public string Codice { get; set; }

        public System.Int64? SoggettoId { get; set; }

        public System.DateTime? FidelityDataAttivazione { get; set; }

        public System.DateTime? FidelityDataDisattivazione { get; set; }

        public bool FidelityIsAttiva { get; set; }

        public string FidelityPadreCodice { get; set; }

        public System.DateTime? FidelityPadreDataAttivazione { get; set; }

        public System.DateTime? FidelityPadreDataDisattivazione { get; set; }

        /// <summary>
        /// Nullable, unlike FidelityIsAttiva, so it can hold null where there is no parent card
        /// instead of false.
        /// </summary>
        public bool? FidelityPadreIsAttiva { get; set; }

        /// <summary>
        /// Non-nullable, so a row always carries a montante value, 0 if unset.
        /// </summary>
        public decimal FidelityMontanteValoreMontante { get; set; }

        public System.Int64? FidelityMontanteValutaId { get; set; }

        public System.Int64 FidelityMontanteFidelityIniziativaId { get; set; }

        public string FidelityIniziativaDescrizione { get; set; }

        public System.Int64 FidelityIniziativaFidelityCampagnaId { get; set; }

        public string FidelityCampagnaDescrizione { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaDa { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaA { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaMontanteDa { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaMontanteA { get; set; }

        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }
        
        public string ValutaCodice { get; set; }

        public string ValutaDescrizione { get; set; }

        public string ValutaSimbolo { get; set; }
    }




    public class VwFidelitySaldoNoAziendaDtoSave : BaseCodiceDescrizioneDtoSave
    {
    }
}
