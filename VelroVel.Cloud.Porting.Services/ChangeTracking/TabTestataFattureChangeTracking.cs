/*
 * Extends BaseChangeTracking with one int property, idTestata, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabTestataFattureChangeTracking : BaseChangeTracking
    {
        public int idTestata { get; set; }
    }
}
