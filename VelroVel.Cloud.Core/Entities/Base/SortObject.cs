/*
 * Requests ordering by the SortBy field, ascending when IsSortAscending is true.
 */
namespace VelroVel.Cloud.Core.Entities.Base
{
    public class SortObject
    {
        public string SortBy { get; set; }
        public bool IsSortAscending { get; set; }
    }
}
