/*
 * Holds one aggregate computed inside a group. GroupKey and GroupFields identify the group, Field
 * and AggregationType say what was aggregated, and Value holds the decimal result.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class AggregateGroupResult
    {
        public AggregateGroupResult()
        {
            GroupFields = new List<string>();
        }

        public string GroupKey { get; set; }
        public List<string> GroupFields { get; set; }
        public string Field { get; set; }
        public decimal Value { get; set; }
        public AggregationType AggregationType { get; set; }
    }
}
