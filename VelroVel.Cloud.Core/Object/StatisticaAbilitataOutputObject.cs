/*
 * Describes one Statistica by StatisticaId, StatisticaDescrizione, StatisticaTitolo and
 * StatisticaCodice, plus three FwkEnumeratori values: ReportSelezioneType,
 * ReportDoveVisualizzarloType and ReportDoveVisualizzarloTipoAziendaType.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class StatisticaAbilitataOutputObject   
    {

        public long StatisticaId { get; set; }

        public string StatisticaDescrizione { get; set; }

        public string StatisticaTitolo { get; set; }

        public string StatisticaCodice { get; set; }
        /// <summary>
        /// The enum properties are non-nullable, so each holds the member with value 0 until
        /// assigned.
        /// </summary>
        public FwkEnumeratori.ReportSelezioneType ReportSelezioneType { get; set; }
        public FwkEnumeratori.ReportDoveVisualizzarloType ReportDoveVisualizzarloType { get; set; }
        public FwkEnumeratori.ReportDoveVisualizzarloTipoAziendaType ReportDoveVisualizzarloTipoAziendaType { get; set; }
    }
}
