/*
 * Carries an aggregate result that has no group key. Value is typed object, unlike the decimal in
 * AggregateGroupResult, so callers must cast it.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class AggregateResult
    {
        public string Field { get; set; }
        public object Value { get; set; }
        public AggregationType AggregationType { get; set; }
    }
}
