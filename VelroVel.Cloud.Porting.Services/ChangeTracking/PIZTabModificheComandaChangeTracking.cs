/*
 * Extends BaseChangeTracking with one int property, id, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabModificheComandaChangeTracking : BaseChangeTracking
    {
        public int id { get; set; }
    }
}
