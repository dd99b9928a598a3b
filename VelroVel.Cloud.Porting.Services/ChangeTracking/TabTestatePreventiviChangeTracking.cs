/*
 * Extends BaseChangeTracking with an int idTestata key, spelled as in
 * TabTestatePrecontiChangeTracking.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabTestatePreventiviChangeTracking : BaseChangeTracking
    {
        public int idTestata { get; set; }
    }
}
