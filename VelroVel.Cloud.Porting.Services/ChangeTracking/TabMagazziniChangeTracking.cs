/*
 * Extends BaseChangeTracking with one int property, IdMagazzino, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabMagazziniChangeTracking : BaseChangeTracking
    {
        public int IdMagazzino { get; set; }
    }
}
