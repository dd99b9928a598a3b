/*
 * Returns a Log string plus a list of EstremiDocumentoObject, initialised empty so it is never
 * null on construction.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class ScontrinoCsvResponseObject
    {
        public string Log { get; set; }
        public List<EstremiDocumentoObject> EstremiDocumentoObject { get; set; } = new List<EstremiDocumentoObject>();
    }
}
