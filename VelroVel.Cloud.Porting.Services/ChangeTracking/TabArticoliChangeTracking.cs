/*
 * Extends BaseChangeTracking with one int property, IdArticolo, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabArticoliChangeTracking : BaseChangeTracking
    {
        public int IdArticolo { get; set; }
    }
}
