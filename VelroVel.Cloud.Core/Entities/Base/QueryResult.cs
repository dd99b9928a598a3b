/*
 * Carries everything a query can return: a page of typed Items, the TotalItems count, and untyped
 * AllItems. It also holds aggregate, group and distinct results, pivot key-value fields, a label
 * and two optional chart payloads.
 */
using VelroVel.Cloud.Core.Entities.Base.Chart.CategoricalChart;
using VelroVel.Cloud.Core.Entities.Base.Chart.CircularChart;
using VelroVel.Cloud.Core.Object;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class QueryResult<T>
    {
        /// <summary>
        /// The four lists start empty, while Items, AllItems and both charts stay null until they
        /// are set, so consumers must null-check them.
        /// </summary>
        public QueryResult()
        {
            Aggregates = new List<AggregateResult>();
            KendoGroups = new List<KendoGroupingResult>();
            Distincts = new List<DistinctResult>();
            CampiPivot = new List<ChiaveValore>();
        }

        public string Label { get; set; }
        public List<ChiaveValore> CampiPivot { get; set; }
        public int TotalItems { get; set; }
        public IEnumerable<T> Items { get; set; }
        public IEnumerable<object> AllItems { get; set; }
        public ICollection<AggregateResult> Aggregates { get; set; }
        public ICollection<KendoGroupingResult> KendoGroups { get; set; }
        public ICollection<DistinctResult> Distincts { get; set; }
        public CircularChart CircuralChart { get; set; }
        public CategoricalChart CategoricalChart { get; set; }
    }
}
