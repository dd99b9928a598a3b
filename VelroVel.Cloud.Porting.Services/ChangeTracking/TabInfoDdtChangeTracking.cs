/*
 * Extends BaseChangeTracking with one int property, IdTestata, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabInfoDdtChangeTracking : BaseChangeTracking
    {
        public int IdTestata { get; set; }
    }
}
