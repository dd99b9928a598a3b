/*
 * Request data for calculating a sale price from a barcode, with optional customer, supplier and
 * price list ids, and enum choices for how price and discount are looked up.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class CalcolaPrezzoVenditaByBarcodeObject
    {
        public string Barcode { get; set; }
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        /// <summary>
        /// If a caller leaves it unset, it keeps the local time at which the object was built.
        /// </summary>
        public DateTime DataDocumento { get; set; } = DateTime.Now;
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public long? ListinoId { get; set; }
        public FwkEnumeratori.RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public bool IsApplyFidelity { get; set; }
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }
    }
}
