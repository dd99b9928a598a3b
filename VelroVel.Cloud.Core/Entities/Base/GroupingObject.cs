/*
 * Pairs a string Keys value with a LINQ grouping of entities keyed by string.
 */
using System.Linq;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class GroupingObject<TEntity>
    {
        public string Keys { get; set; }
        public IGrouping<string, TEntity> Items { get; set; }
    }
}
