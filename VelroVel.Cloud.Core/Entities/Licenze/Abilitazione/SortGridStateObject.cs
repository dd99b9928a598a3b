/*
 * Names one sorted field and its direction string, under the JSON keys field and dir.
 */
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class SortGridStateObject
    {
        [JsonProperty(PropertyName = "dir")]
        public string Dir { get; set; }

        [JsonProperty(PropertyName = "field")]
        public string Field { get; set; }
    }
}
