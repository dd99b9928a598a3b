/*
 * Names one grouped field in saved grid state, under the JSON key field.
 */
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class GroupGridStateObject
    {
        [JsonProperty(PropertyName = "field")]
        public string Field { get; set; }
    }
}
