/*
 * Extends BaseChangeTracking with one int property, idTavolo, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabTavoliChangeTracking : BaseChangeTracking
    {
        public int idTavolo { get; set; }
    }
}
