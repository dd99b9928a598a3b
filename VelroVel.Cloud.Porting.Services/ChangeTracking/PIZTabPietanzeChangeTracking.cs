/*
 * Extends BaseChangeTracking with one int property, idPietanza, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabPietanzeChangeTracking : BaseChangeTracking
    {
        public int idPietanza { get; set; }
    }
}
