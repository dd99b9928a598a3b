/*
 * Requests one aggregation: the name of the field to aggregate and the AggregationType to apply to
 * it.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class AggregateObject
    {
        public string Field { get; set; }
        public AggregationType AggregationType { get; set; }
    }
}
