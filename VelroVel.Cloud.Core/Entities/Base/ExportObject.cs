/*
 * Extends a query with the ExportFormatType to produce.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class ExportObject : QueryObject
    {
        public ExportFormatType ExportFormatType { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares every filter, sort and other
        /// list with the original. Because new hides the base Clone rather than overriding it, a
        /// call through a QueryObject reference runs QueryObject.Clone.
        /// </summary>
        public new object Clone()
        {
            return MemberwiseClone();
        }
    }
}
