/*
 * Read model of an initiative. It has a code, a description, an optional campaign id, two nullable
 * date ranges (validity and montante validity) and FidelityTipoMontanteId. It also has flattened
 * fields of its campaign and montante type, each named after its navigation path.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa
{
    public class FidelityIniziativaDto : BaseAziendaEntityDto
    {
        public string FidelityCampagnaDescrizione { get; set; }
        public string FidelityTipoMontanteDescrizione { get; set; }
        /// <summary>
        /// Modality enum of the montante type; the next property holds its display text.
        /// </summary>
        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }
        public string FidelityTipoMontanteFidelityTipoMontanteModalitaTypeDescrizione { get; set; }
        public bool FidelityTipoMontanteIsBorsello { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public Nullable<long> FidelityCampagnaId { get; set; }
        public Nullable<DateTime> DataValiditaDa { get; set; }
        public Nullable<DateTime> DataValiditaA { get; set; }
        public Nullable<DateTime> DataValiditaMontanteDa { get; set; }
        public Nullable<DateTime> DataValiditaMontanteA { get; set; }
        public long FidelityTipoMontanteId { get; set; }
    }
}
