/*
 * Ties one ArticoloId to a collection of DistintaBaseDettaglioObject rows.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class DistintaBaseObject
    {
        public DistintaBaseObject()
        {
            // Starts as an empty list, so an instance with no rows gives an empty collection
            // rather than null.
            DistintaBaseDettaglioObjects = new List<DistintaBaseDettaglioObject>();
        }

        public long ArticoloId { get; set; }
        public ICollection<DistintaBaseDettaglioObject> DistintaBaseDettaglioObjects { get; set; }
    }
}
