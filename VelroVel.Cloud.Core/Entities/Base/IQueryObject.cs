/*
 * Describes a query request as collections of filter, sort, pre-sort, aggregate and group
 * descriptors, plus Page and PageSize for paging and an IsGroupFlat flag.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public interface IQueryObject
    {
        ICollection<FilterObject> FilterObjects { get; set; }
        ICollection<SortObject> SortObjects { get; set; }
        ICollection<SortObject> PreSortObjects { get; set; }
        ICollection<AggregateObject> AggregateObjects { get; set; }
        ICollection<GroupObject> GroupObjects { get; set; }
        int Page { get; set; }
        int PageSize { get; set; }
        bool IsGroupFlat { get; set; }
    }
}
