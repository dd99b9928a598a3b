/*
 * Pairs a list of FiltraSoggettoObject items with a separately set TotalItems count.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class FiltraSoggettoResponse
    {
        public int TotalItems { get; set; }
        /// <summary>
        /// Starts as an empty list, so readers see no null unless code assigns one.
        /// </summary>
        public List<FiltraSoggettoObject> Items { get; set; } = new List<FiltraSoggettoObject>();
    }
}
