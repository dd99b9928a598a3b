/*
 * Describes a categorical chart payload: a title, the category Labels, and a list of
 * CategoricalChartSerie, each with its own Datas values. Untyped DataSpecs and LabelSpec slots sit
 * alongside them.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Base.Chart.CategoricalChart
{
    public class CategoricalChart
    {
        /// <summary>
        /// All three collections start empty, so a builder can Add to them directly. LabelSpec
        /// stays null until it is set.
        /// </summary>
        public CategoricalChart()
        {
            Series = new List<CategoricalChartSerie>();
            Labels = new List<string>();
            DataSpecs = new List<object>();
        }

        public string Titolo { get; set; }

        public ICollection<string> Labels { get; set; }

        public ICollection<CategoricalChartSerie> Series { get; set; }

        public ICollection<object> DataSpecs { get; set; }
        public object LabelSpec { get; set; }
    }

    public class CategoricalChartSerie
    {
        public CategoricalChartSerie()
        {
            Datas = new List<object>();
        }

        /// <summary>
        /// Visibile nella legenda
        /// </summary>
        public string Titolo { get; set; }

        /// <summary>
        /// Identificatore nel codice
        /// </summary>
        public string Codice { get; set; }

        /// <summary>
        /// Datas is typed object, so values of any type, or of mixed types, can be added. Nothing
        /// here checks its length against the number of chart Labels.
        /// </summary>
        public ICollection<object> Datas { get; set; }
    }
}
