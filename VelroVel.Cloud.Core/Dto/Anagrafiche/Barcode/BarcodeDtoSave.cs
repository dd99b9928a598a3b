/*
 * Save shape of a barcode with the same conversion and lot fields as BarcodeDto.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Barcode
{
    public class BarcodeDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string BarcodeConversione { get; set; }
        /// <summary>
        /// An omitted quantity arrives as 0, not null.
        /// </summary>
        public decimal QuantitaBarcodeConversione { get; set; }
        public long? UnitaMisuraQuantitaBarcodeConversioneId { get; set; }
        public string CodiceLottoGestioneSemplificata { get; set; }
    }
}
