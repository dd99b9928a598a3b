/*
 * Groups CausaleDocumento detail rows and validator rows. Both lists start empty, so they are
 * non-null unless a caller assigns null.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class CausaleDocumentoConValidatoriConDettagli
    {
        public List<CausaleDocumentoDettaglioObject> CausaleDocumentoDettaglioObjects { get; set; } = new List<CausaleDocumentoDettaglioObject>();
        public List<CausaleDocumentoValidatoreObject> CausaleDocumentoValidatoreObjects { get; set; } = new List<CausaleDocumentoValidatoreObject>();
    }
}
