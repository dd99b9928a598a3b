/*
 * Holds one group as lists. Keys starts empty, while Items stays null until it is assigned.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class GroupingResult<TEntity>
    {
        public GroupingResult()
        {
            Keys = new List<string>();
        }

        public List<string> Keys { get; set; }
        public List<TEntity> Items { get; set; }
    }
}
