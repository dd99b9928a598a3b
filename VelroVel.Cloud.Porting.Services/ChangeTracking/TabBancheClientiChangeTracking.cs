/*
 * Extends BaseChangeTracking with one int property, idBanca, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabBancheClientiChangeTracking : BaseChangeTracking
    {
        public int idBanca { get; set; }
    }
}
