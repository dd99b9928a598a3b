/*
 * Carries a complete data request: paging, filters, sorts, a separate pre-sort list, aggregates,
 * groupings and distinct requests. Option flags, a grid name and a CSV string of company ids come
 * with it.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class QueryObject : IQueryObject
    {
        /// <summary>
        /// Every collection starts empty, so callers can Add without null checks, although the
        /// setters still accept null.
        /// </summary>
        public QueryObject()
        {
            FilterObjects = new List<FilterObject>();
            SortObjects = new List<SortObject>();
            PreSortObjects = new List<SortObject>();
            AggregateObjects = new List<AggregateObject>();
            GroupObjects = new List<GroupObject>();
            DistinctObjects = new List<DistinctObject>();
            AllByFields = new List<string>();
        }

        /// <summary>
        /// The defaults ask for page 1 with 20 rows per page.
        /// </summary>
        public int Page { get; set; } = 1;
        public int PageSize { get; set; } = 20;
        public ICollection<FilterObject> FilterObjects { get; set; }
        public ICollection<SortObject> SortObjects { get; set; }
        public ICollection<SortObject> PreSortObjects { get; set; }
        public ICollection<AggregateObject> AggregateObjects { get; set; }
        public ICollection<GroupObject> GroupObjects { get; set; }
        public ICollection<DistinctObject> DistinctObjects { get; set; }

        public ICollection<string> AllByFields { get; set; }
        public bool IsGroupFlat { get; set; }
        public bool IsOnlyCount { get; set; }
        public string GridName { get; set; }
        public bool IsNotFillPath { get; set; }
        public string AziendeLetturaIdSingolaritaCsv { get; set; }
        public bool IsNonEseguireFillFields { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow. The copy gets its own Page, PageSize and flags but shares
        /// every list, so adding a filter to the clone also adds it to the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
