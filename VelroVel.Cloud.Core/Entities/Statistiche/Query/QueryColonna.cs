/*
 * Display and behaviour settings for one result column of a Query. ColonnaInQuery is linked to a
 * label, visibility, locking, width and position. Other fields set sum, count and default-group
 * flags, column type, sort, format, alignment, chart coordinate roles and drill-down roles.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Query
{
    public class QueryColonna : BaseAziendaCodiceEntity
    {
        public virtual Query Query { get; set; }
        /// <summary>
        /// Non-nullable key, so every column belongs to exactly one Query.
        /// </summary>
        public long QueryId { get; set; }
        
        public string ColonnaInQuery { get; set; }
        public string ColonnaEtichetta { get; set; }
        public bool IsColonnaVisibile { get; set; }
        public bool IsColonnaBloccata { get; set; }
        /// <summary>
        /// Width and position are nullable, so null means no value is set.
        /// </summary>
        public int? ColonnaLarghezza { get; set; }
        public int? ColonnaPosizione { get; set; }
        
        public bool IsColonnaSomma { get; set; }
        public bool IsColonnaConteggio { get; set; }
        public bool IsColonnaGruppoDefault { get; set; }
        
        public QueryColonnaTipoType QueryColonnaTipoType { get; set; }
        public QueryColonnaOrderType QueryColonnaOrderType { get; set; }
        public QueryColonnaFormatoType QueryColonnaFormatoType { get; set; } 
        /// <summary>
        /// Only the align type is nullable; the other enum fields fall back to their zero member
        /// when unset.
        /// </summary>
        public QueryColonnaAlignType? QueryColonnaAlignType { get; set; }
        public CategoricalChartCoordinateType CategoricalChartCoordinateType { get; set; }
        public CircularChartCoordinateType CircularChartCoordinateType { get; set; }
        
        public bool IsColonnaFiltroDrillDown { get; set; }
        public bool IsColonnaTitoloDrillDown { get; set; }
    }
}
