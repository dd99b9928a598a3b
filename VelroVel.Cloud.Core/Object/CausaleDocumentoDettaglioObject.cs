/*
 * One CausaleDocumento detail: a property code and its value as a string, plus optional
 * TipoDocumentoCausaleDocumento and warehouse ids with their descriptions.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class CausaleDocumentoDettaglioObject
    {
        public string ProprietaCausaleDocumentoCodice { get; set; }
        public string Valore { get; set; }
        public long? TipoDocumentoCausaleDocumentoId { get; set; }
        public long? MagazzinoId { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
    }
}
