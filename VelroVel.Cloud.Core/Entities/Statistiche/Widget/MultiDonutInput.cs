/*
 * Input for a multi-donut widget: a widget title plus five DataResultType series, Andamentale,
 * Annuale, Mensile, Settimanale and Giornaliero, each with its own title. Nothing ties a title to
 * its series except the shared name suffix.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato.ResultTypeSqlFunction;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Widget
{
    public class MultiDonutInput
    {
        public string TitoloWidget { get; set; } 
        
        public string TitoloAndamentale { get; set; }
        public string TitoloAnnuale { get; set; }
        public string TitoloMensile { get; set; }
        public string TitoloSettimanale { get; set; }
        public string TitoloGiornaliero { get; set; }

        /// <summary>
        /// IEnumerable, so a series may be lazily evaluated and may be null when not set.
        /// </summary>
        public IEnumerable<DataResultType> Andamentale { get; set; }
        public IEnumerable<DataResultType> Annuale { get; set; }
        public IEnumerable<DataResultType> Mensile { get; set; }
        public IEnumerable<DataResultType> Settimanale { get; set; }
        public IEnumerable<DataResultType> Giornaliero { get; set; }
    }
}
