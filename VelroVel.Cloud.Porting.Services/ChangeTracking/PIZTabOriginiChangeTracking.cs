/*
 * Extends BaseChangeTracking with one int property, idOrigine, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabOriginiChangeTracking : BaseChangeTracking
    {
        public int idOrigine { get; set; }
    }
}
