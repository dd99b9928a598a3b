/*
 * Carries one ArticoloId together with a collection of long ids in VariantiProdottiId.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class AddProductsObject
    {
        public AddProductsObject()
        {
            // Starts as an empty list, so ids can be added without a null check.
            VariantiProdottiId = new List<long>();
        }

        public long ArticoloId { get; set; }
        public ICollection<long> VariantiProdottiId { get; set; }
    }
}
