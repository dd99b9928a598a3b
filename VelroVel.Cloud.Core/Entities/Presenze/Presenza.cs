/*
 * Records one attendance entry for an optional Soggetto. It holds a planned and an actual period,
 * each as a start, an end and a date, plus a shift end. Worked time is split into ordinary,
 * overtime and other.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Presenze
{
    public class Presenza :BaseAziendaAnagraficaEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public long? SoggettoId { get; set; }
        public PresenzaType PresenzaType { get; set; }
        public TurnoType TurnoType { get; set; }
        public DateTime? DataOraInizioPresenzaTeorica { get; set; }
        public DateTime? DataOraFinePresenzaTeorica { get; set; }
        public DateTime? DataPresenzaTeorica { get; set; }
        public DateTime? DataOraInizioPresenza { get; set; }
        public DateTime? DataOraFinePresenza { get; set; }
        public DateTime? DataPresenza { get; set; }
        /// <summary>
        /// Ordinary and overtime time are stored as separate int hours and minutes, while the other
        /// bucket uses decimals, so only it can hold fractional values.
        /// </summary>
        public int? OreOrdinario { get; set; }
        public int? MinutiOrdinario { get; set; }
        public int? OreStraordinario { get; set; }
        public int? MinutiStraordinario { get; set; }
        public decimal? OreAltro { get; set; }
        public decimal? MinutiAltro { get; set; }
        public DateTime? DataOraFineTurno { get; set; }
    }
}
