/*
 * Serialises a grid's paging, grouping and sorting state under the JSON keys skip, take, group and
 * sort.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class GridStateObject
    {
        /// <summary>
        /// The group and sort lists start empty. Skip and Take default to 0, so a state that was
        /// never set serialises as skip 0 and take 0.
        /// </summary>
        public GridStateObject()
        {
            GroupGridStateObjects = new List<GroupGridStateObject>();
            SortGridStateObjects = new List<SortGridStateObject>();
        }

        [JsonProperty(PropertyName = "skip")]
        public int Skip { get; set; }

        [JsonProperty(PropertyName = "take")]
        public int Take { get; set; }

        [JsonProperty(PropertyName = "group")]
        public ICollection<GroupGridStateObject> GroupGridStateObjects { get; set; }

        [JsonProperty(PropertyName = "sort")]
        public ICollection<SortGridStateObject> SortGridStateObjects { get; set; }
    }
}
