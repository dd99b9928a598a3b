/*
 * Serialises grid sort options under the JSON keys allowUnsort and mode. Mode is a free string,
 * and nothing here restricts its values.
 */
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class GridSortableObject
    {
        [JsonProperty(PropertyName = "allowUnsort")]
        public bool IsAllowUnsort { get; set; }

        [JsonProperty(PropertyName = "mode")]
        public string Mode { get; set; }
    }
}
