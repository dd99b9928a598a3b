/*
 * Warehouse and product id lists for a bulk summed-stock query. Both start empty, so neither is
 * null by default.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class InterrogazioneMassivaGiacenzeSommateObject
    {
        public List<long> MagazziniIds { get; set; } = new List<long>();
        public List<long> ProdottiIds { get; set; } = new List<long>();
    }
}
