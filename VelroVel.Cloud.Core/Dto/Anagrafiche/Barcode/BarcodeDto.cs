/*
 * Read-side barcode record with an optional conversion: a second barcode, the quantity it stands
 * for, an optional unit for that quantity, and a lot code.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Barcode
{
    public class BarcodeDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string BarcodeConversione { get; set; }
        /// <summary>
        /// Not nullable, so it reads 0 wherever no conversion quantity was supplied.
        /// </summary>
        public decimal QuantitaBarcodeConversione { get; set; }
        public long? UnitaMisuraQuantitaBarcodeConversioneId { get; set; }
        public string CodiceLottoGestioneSemplificata { get; set; }
    }
}
