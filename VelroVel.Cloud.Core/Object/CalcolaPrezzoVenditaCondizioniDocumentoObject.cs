/*
 * Inputs for a sale-price calculation tied to document conditions: product and article ids,
 * quantity, customer or supplier, price list choice, and a discount given as a type plus a string.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class CalcolaPrezzoVenditaCondizioniDocumentoObject
    {
        public long ProdottoId { get; set; }
        public long ArticoloId { get; set; }
        public decimal Quantita { get; set; }
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public long? ListinoId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }
    }
}
