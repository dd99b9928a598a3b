/*
 * Serialises a whole grid definition: its identity and names, a title and description, and the
 * saved state. It also carries the column menu and sorting options, several on/off features, an
 * optional component id and the column definitions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class GrigliaObject
    {
        /// <summary>
        /// Only the column list is created here. GridState, ColumnMenu and GridSortableObject stay
        /// null until they are assigned.
        /// </summary>
        public GrigliaObject()
        {
            GrigliaColonnaObjects = new List<GrigliaColonnaObject>();
        }

        /// <summary>
        /// C# names and JSON keys differ in places: GrigliaId is written as id, Titolo as title,
        /// GridDescription as description and GrigliaColonnaObjects as columns.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public long? GrigliaId { get; set; }

        [JsonProperty(PropertyName = "gridName")]
        public string GridName { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Titolo { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string GridDescription { get; set; }

        [JsonProperty(PropertyName = "gridType")]
        public string GridType { get; set; }

        [JsonProperty(PropertyName = "state")]
        public GridStateObject GridState { get; set; }

        [JsonProperty(PropertyName = "columnMenu")]
        public GridColumnMenuObject ColumnMenu { get; set; }

        /// <summary>
        /// The grid-level sortable key carries a GridSortableObject, while the column-level
        /// sortable key in GrigliaColonnaObject is an untyped object.
        /// </summary>
        [JsonProperty(PropertyName = "sortable")]
        public GridSortableObject GridSortableObject { get; set; }

        [JsonProperty(PropertyName = "pageable")]
        public bool IsPageable { get; set; }

        [JsonProperty(PropertyName = "filterable")]
        public bool IsFilterable { get; set; }

        [JsonProperty(PropertyName = "resizable")]
        public bool IsResizable { get; set; }

        [JsonProperty(PropertyName = "reorderable")]
        public bool IsReorderable { get; set; }

        [JsonProperty(PropertyName = "componenteId")]
        public long? ComponenteId { get; set; }

        [JsonProperty(PropertyName = "columns")]
        public ICollection<GrigliaColonnaObject> GrigliaColonnaObjects { get; set; }
    }
}
