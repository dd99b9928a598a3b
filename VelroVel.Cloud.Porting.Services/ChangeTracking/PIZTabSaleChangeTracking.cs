/*
 * Extends BaseChangeTracking with one int property, idSala, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabSaleChangeTracking : BaseChangeTracking
    {
        public int idSala { get; set; }
    }
}
