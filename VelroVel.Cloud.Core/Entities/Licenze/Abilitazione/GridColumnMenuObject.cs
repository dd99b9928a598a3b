/*
 * Serialises a grid's column menu setting as a single flag under the JSON key lock.
 */
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class GridColumnMenuObject
    {
        [JsonProperty(PropertyName = "lock")]
        public bool IsLock { get; set; }
    }
}
