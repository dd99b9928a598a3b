/*
 * Extends BaseChangeTracking with one int property, IdFamiglia, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabFamiglieChangeTracking : BaseChangeTracking
    {
        public int IdFamiglia { get; set; }
    }
}
