/*
 * Extends BaseChangeTracking with one int property, IdCliente, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabClientiChangeTracking : BaseChangeTracking
    {
        public int IdCliente { get; set; }
    }
}
