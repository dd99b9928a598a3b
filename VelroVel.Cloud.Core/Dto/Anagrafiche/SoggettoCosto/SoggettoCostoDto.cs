/*
 * Read and save shapes holding a CostoOrarioSoggetto for one required SoggettoId, together with a
 * DataValida range, a GiorniSettimanaApplicazioneCosto string and a range of times.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoCosto
{
    public class SoggettoCostoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long SoggettoId { get; set; }
        /// <summary>
        /// These shapes don't set the format of GiorniSettimanaApplicazioneCosto.
        /// </summary>
        public string GiorniSettimanaApplicazioneCosto { get; set; }
        /// <summary>
        /// All dates and times here are non-nullable DateTime, so a field left unset stays at
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataValidaDa { get; set; }
        public DateTime DataValidaA { get; set; }
        public DateTime OraGiornoSettimanaApplicazioneCostoDa { get; set; }
        public DateTime OraGiornoSettimanaApplicazioneCostoA { get; set; }
        public decimal CostoOrarioSoggetto { get; set; }
    }

    public class SoggettoCostoDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long SoggettoId { get; set; }
        public string GiorniSettimanaApplicazioneCosto { get; set; }
        public DateTime DataValidaDa { get; set; }
        public DateTime DataValidaA { get; set; }
        public DateTime OraGiornoSettimanaApplicazioneCostoDa { get; set; }
        public DateTime OraGiornoSettimanaApplicazioneCostoA { get; set; }
        public decimal CostoOrarioSoggetto { get; set; }
    }
}
