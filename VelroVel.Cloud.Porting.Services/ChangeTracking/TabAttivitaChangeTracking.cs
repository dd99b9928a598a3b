/*
 * Extends BaseChangeTracking with one int property, IdAttivita, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabAttivitaChangeTracking : BaseChangeTracking
    {
        public int IdAttivita { get; set; }
    }
}
