/*
 * Read model for one column of a stored statistics query. It ties ColonnaInQuery to display
 * settings such as label, visibility, locking, width, position, totals and default grouping. Each
 * enum choice (type, order, format, alignment, chart coordinates) has a matching ...Descrizione
 * text for combo display. Two flags mark columns used for drill-down filters or drill-down titles.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryColonnaDto : BaseAziendaEntityDto
    {
        //Combo
        public string QueryColonnaTipoTypeDescrizione { get; set; }

        public string QueryColonnaOrderTypeDescrizione { get; set; }
        public string QueryColonnaFormatoTypeDescrizione { get; set; }
        public string QueryColonnaAlignTypeDescrizione { get; set; }
        public string CategoricalChartCoordinateTypeDescrizione { get; set; }
        public string CircularChartCoordinateTypeDescrizione { get; set; }

        //Dipendenze
        public long QueryId { get; set; }

        //Gestione Dati
        public string ColonnaInQuery { get; set; }

        public string ColonnaEtichetta { get; set; }
        public bool IsColonnaVisibile { get; set; }
        public bool IsColonnaBloccata { get; set; }
        /// <summary>
        /// Width and position are nullable, so a column may have neither set.
        /// </summary>
        public int? ColonnaLarghezza { get; set; }
        public int? ColonnaPosizione { get; set; }
        public bool IsColonnaSomma { get; set; }
        public bool IsColonnaGruppoDefault { get; set; }

        //Combo
        public QueryColonnaTipoType QueryColonnaTipoType { get; set; }

        public QueryColonnaOrderType QueryColonnaOrderType { get; set; }
        public QueryColonnaFormatoType QueryColonnaFormatoType { get; set; }
        /// <summary>
        /// Alignment is the only nullable enum here, so a column may lack it while type, order and
        /// format always hold a value.
        /// </summary>
        public QueryColonnaAlignType? QueryColonnaAlignType { get; set; }

        //2019/09/06 Usato per definizione default Grafici
        public CategoricalChartCoordinateType CategoricalChartCoordinateType { get; set; }

        public CircularChartCoordinateType CircularChartCoordinateType { get; set; }

        //2019/11/07 Colonne che vengono utilizzate per creare un record nella tabella QueryColonnaDrillDown
        public bool IsColonnaFiltroDrillDown { get; set; }

        //2019/11/07 Colonne che vengono utilizzate per gestire il title delle query drill down
        public bool IsColonnaTitoloDrillDown { get; set; }
    }
}
