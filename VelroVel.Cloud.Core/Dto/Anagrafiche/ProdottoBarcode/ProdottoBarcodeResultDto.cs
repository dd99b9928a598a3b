/*
 * Result of a barcode import: the rows produced as ProdottoBarcodeDto and the input entries that
 * were not imported. Neither list is initialised, so either may be null if never set.
 */
using System.Collections.Generic;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Object;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoBarcode
{
    public class ProdottoBarcodeResultDto
    {
        public List<ProdottoBarcodeDto> ProdottiBarcodesDto { get; set; }
        public List<ProdottoBarcodeInputObject> BarcodesNonImportati { get; set; }
    }
}
