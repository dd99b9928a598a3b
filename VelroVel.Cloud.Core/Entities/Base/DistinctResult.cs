/*
 * Returns the distinct values of one field. Values is a single object, so callers cast it.
 */
namespace VelroVel.Cloud.Core.Entities.Base
{
    public class DistinctResult
    {
        public string Field { get; set; }
        public object Values { get; set; }
    }
}
