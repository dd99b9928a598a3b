/*
 * Extends BaseChangeTracking with one settable int key, IDUtente.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabUtentiChangeTracking : BaseChangeTracking
    {
        public int IDUtente { get; set; }
    }
}
