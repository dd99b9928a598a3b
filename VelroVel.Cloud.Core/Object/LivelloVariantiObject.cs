/*
 * Associates an int Livello with a collection of VariantiProdotti ids; the constructor makes that
 * collection an empty list.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class LivelloVariantiObject
    {
        public LivelloVariantiObject()
        {
            VariantiProdottiIds = new List<long>();
        }

        public int Livello { get; set; }
        public ICollection<long> VariantiProdottiIds { get; set; }
    }
}
