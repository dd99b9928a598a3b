/*
 * Two inputs for fidelity work. The first is a document summary holding a currency id and detail
 * lines. The second holds document coordinates: a date and causal, sezionale and type ids.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class DocumentoSaldoFidelityObject
    {
        /// <summary>
        /// The detail list starts empty, so a document with no lines still has a non-null list.
        /// </summary>
        public DocumentoSaldoFidelityObject()
        {
            DocumentoDettagli = new List<DocumentoDettaglioSaldoFidelityObject>();
        }

        public long ValutaId { get; set; }
        public List<DocumentoDettaglioSaldoFidelityObject> DocumentoDettagli { get; set; }
    }

    public class EstremiDocumentoObject
    {
        public DateTime DataDocumento { get; set; }

        public long TipoDocumentoCausaleDocumentoId { get; set; }

        public long SezionaleId { get; set; }

        public long TipoDocumentoId { get; set; }
    }
}
