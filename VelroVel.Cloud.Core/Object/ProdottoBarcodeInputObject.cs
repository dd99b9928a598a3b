using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Input pairing an article code with a barcode value; neither is marked required.
    /// </summary>
    public class ProdottoBarcodeInputObject
    {
        /// <summary>
        /// Codice dell'articolo
        /// </summary>
        public String CodiceArticolo { get; set; }

        /// <summary>
        /// Valore del barcode
        /// </summary>
        public String Barcode { get; set; }
    }
}
