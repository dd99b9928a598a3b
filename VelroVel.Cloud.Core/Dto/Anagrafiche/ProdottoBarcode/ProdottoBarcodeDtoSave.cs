/*
 * Save shape holding only the product and barcode ids and the default flag, with no flattened
 * text.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoBarcode
{
    public class ProdottoBarcodeDtoSave : BaseEntityDtoSave
    {
        public long BarcodeId { get; set; }
        public long ProdottoId { get; set; }
        public bool IsPredefinito { get; set; }
    }
}
