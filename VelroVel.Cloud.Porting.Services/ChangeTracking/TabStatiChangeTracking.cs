/*
 * Extends BaseChangeTracking with one int property, IdStato, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabStatiChangeTracking : BaseChangeTracking
    {
        public int IdStato { get; set; }
    }
}
