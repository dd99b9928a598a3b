/*
 * Extends BaseChangeTracking with one int property, idIndirizzo, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabIndirizziChangeTracking : BaseChangeTracking
    {
        public int idIndirizzo { get; set; }
    }
}
