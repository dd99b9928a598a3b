/*
 * Requests the distinct values of the DistinctBy field, together with a sort direction for them.
 */
namespace VelroVel.Cloud.Core.Entities.Base
{
    public class DistinctObject
    {
        public string DistinctBy { get; set; }
        public bool IsSortAscending { get; set; }
    }
}
