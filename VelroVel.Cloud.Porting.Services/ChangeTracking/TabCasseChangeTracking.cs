/*
 * Extends BaseChangeTracking with one int property, IdCassa, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabCasseChangeTracking : BaseChangeTracking
    {
        public int IdCassa { get; set; }
    }
}
