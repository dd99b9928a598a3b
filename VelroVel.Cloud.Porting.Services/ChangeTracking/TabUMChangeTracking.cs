/*
 * Extends BaseChangeTracking with a string key, UM, rather than an int.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabUMChangeTracking : BaseChangeTracking
    {
        public string UM { get; set; }
    }
}
