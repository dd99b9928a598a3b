/*
 * Extends BaseChangeTracking with a single int property, ID, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZChiusureConteggiCassettoChangeTracking : BaseChangeTracking
    {
        public int ID { get; set; }
    }
}
