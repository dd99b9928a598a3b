/*
 * Requests grouping by the GroupBy field, with a sort direction for the groups.
 */
namespace VelroVel.Cloud.Core.Entities.Base
{
    public class GroupObject
    {
        public string GroupBy { get; set; }
        public bool IsSortAscending { get; set; }
    }
}
