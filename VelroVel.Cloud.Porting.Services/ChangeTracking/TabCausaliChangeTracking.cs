/*
 * Extends BaseChangeTracking with one int property, IdCausale, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabCausaliChangeTracking : BaseChangeTracking
    {
        public int IdCausale { get; set; }
    }
}
