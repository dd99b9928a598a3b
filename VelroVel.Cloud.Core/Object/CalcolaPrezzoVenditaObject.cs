/*
 * Price-calculation request keyed by product id and quantity, with optional counterparties, a
 * price list and a fidelity flag.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class CalcolaPrezzoVenditaObject
    {
        public long ProdottoId { get; set; }
        public decimal Quantita { get; set; }
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        /// <summary>
        /// If not set, it defaults to the local time at construction.
        /// </summary>
        public DateTime DataDocumento { get; set; } = DateTime.Now;
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public bool IsApplyFidelity { get; set; }
        public long? ListinoId { get; set; }
    }
}
