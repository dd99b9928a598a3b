/*
 * Extends BaseChangeTracking with one int key, spelled idValuta in lowercase.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabValuteChangeTracking : BaseChangeTracking
    {
        public int idValuta { get; set; }
    }
}
