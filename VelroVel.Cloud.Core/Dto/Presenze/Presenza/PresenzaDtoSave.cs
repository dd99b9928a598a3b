/*
 * Defines the read and save shapes of a presenza for a soggetto. Each record carries a theoretical
 * and an actual set of start, end and day timestamps, ordinario, straordinario and altro hours and
 * minutes, and an end-of-turno timestamp. PresenzaDto adds display descriptions for the two enums
 * and for the soggetto and its group. PresenzaDtoSave builds on
 * BaseCodiceDescrizioneEmptyAllowedDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Presenze.Presenza
{
    public class PresenzaDto : BaseAziendaEntityDto
    {
        public string PresenzaTypeDescrizione { get; set; }

        public string TurnoTypeDescrizione { get; set; }

        public string SoggettoDescrizione { get; set; }

        public long? SoggettoGruppoSoggettoId { get; set; }

        public string SoggettoGruppoSoggettoDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public long? SoggettoId { get; set; }

        public FwkEnumeratori.PresenzaType PresenzaType { get; set; }

        public FwkEnumeratori.TurnoType TurnoType { get; set; }

        /// <summary>
        /// The Teorica timestamps and the actual ones below are independent fields. Nothing here
        /// checks that a start comes before its end or that both fall on the matching Data value.
        /// </summary>
        public DateTime? DataOraInizioPresenzaTeorica { get; set; }

        public DateTime? DataOraFinePresenzaTeorica { get; set; }

        public DateTime? DataPresenzaTeorica { get; set; }

        public DateTime? DataOraInizioPresenza { get; set; }

        public DateTime? DataOraFinePresenza { get; set; }

        public DateTime? DataPresenza { get; set; }

        /// <summary>
        /// Ordinario and straordinario time is split into whole-number hours and minutes, each
        /// nullable, so either part can be missing on its own.
        /// </summary>
        public int? OreOrdinario { get; set; }

        public int? MinutiOrdinario { get; set; }

        public int? OreStraordinario { get; set; }

        public int? MinutiStraordinario { get; set; }

        /// <summary>
        /// Unlike the other hour and minute fields, the Altro pair is decimal and can hold
        /// fractions.
        /// </summary>
        public decimal? OreAltro { get; set; }

        public decimal? MinutiAltro { get; set; }

        public DateTime? DataOraFineTurno { get; set; }
    }

    public class PresenzaDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long? SoggettoId { get; set; }

        public FwkEnumeratori.PresenzaType PresenzaType { get; set; }

        public FwkEnumeratori.TurnoType TurnoType { get; set; }

        public DateTime? DataOraInizioPresenzaTeorica { get; set; }

        public DateTime? DataOraFinePresenzaTeorica { get; set; }

        public DateTime? DataPresenzaTeorica { get; set; }

        public DateTime? DataOraInizioPresenza { get; set; }

        public DateTime? DataOraFinePresenza { get; set; }

        public DateTime? DataPresenza { get; set; }

        public int? OreOrdinario { get; set; }

        public int? MinutiOrdinario { get; set; }

        public int? OreStraordinario { get; set; }

        public int? MinutiStraordinario { get; set; }

        public decimal? OreAltro { get; set; }

        public decimal? MinutiAltro { get; set; }

        public DateTime? DataOraFineTurno { get; set; }
    }
}
