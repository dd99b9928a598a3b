/*
 * Extends BaseChangeTracking with one string property, BarCode, defaulting to null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabBarcodeChangeTracking : BaseChangeTracking
    {
        public string BarCode { get; set; }
    }
}
