/*
 * Extends BaseChangeTracking with a single int property, idStato, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabColoreStatiTavoloChangeTracking : BaseChangeTracking
    {
        public int idStato { get; set; }
    }
}
