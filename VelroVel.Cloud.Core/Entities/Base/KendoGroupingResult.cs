/*
 * Represents one group in JSON under the lowercase keys aggregates, field, value and items. The
 * group value is a string. Both lists start empty and hold untyped objects, so Items can contain
 * rows or further group objects.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace VelroVel.Cloud.Core.Entities.Base
{
    public class KendoGroupingResult
    {
        public KendoGroupingResult()
        {
            Aggregates = new List<object>();
            Items = new List<object>();
        }

        [JsonProperty(PropertyName = "aggregates")]
        public ICollection<object> Aggregates { get; set; }

        [JsonProperty(PropertyName = "field")]
        public string Field { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "items")]
        public List<object> Items { get; set; }
    }
}
