/*
 * Describes a circular chart payload: a title, a list of CircularChartSerie each with a Nome and a
 * Datas list of untyped values, and untyped DataSpecs. All the collections start empty.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base.Chart.CircularChart
{
    public class CircularChart
    {
        public CircularChart()
        {
            Series = new List<CircularChartSerie>();
            DataSpecs = new List<object>();
        }

        public string Titolo { get; set; }

        public ICollection<CircularChartSerie> Series { get; set; }

        public ICollection<object> DataSpecs { get; set; }
    }

    public class CircularChartSerie
    {
        public CircularChartSerie()
        {
            Datas = new List<object>();
        }

        public string Nome { get; set; }

        public ICollection<object> Datas { get; set; }
    }
}
