/*
 * Extends BaseChangeTracking with one settable int key, IdZona.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabZoneChangeTracking : BaseChangeTracking
    {
        public int IdZona { get; set; }
    }
}
