/*
 * Input for a sale price calculation that identifies the item by barcode instead of product id. It
 * takes an optional customer, supplier and list, retrieval and discount modes, and a discount
 * given as text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoBarcode;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Object;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Listino
{
    public class CalcolaPrezzoVenditaByBarcodeDto
    {
        /// <summary>
        /// The only property marked required by data annotations.
        /// </summary>
        [Required]
        public string Barcode { get; set; }
        /// <summary>
        /// Set to DateTime.Now when the object is built, so an omitted value is the local creation
        /// time.
        /// </summary>
        public DateTime DataDocumento { get; set; } = DateTime.Now;
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public long? ListinoId { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public bool IsApplyFidelity { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }
    }
}
