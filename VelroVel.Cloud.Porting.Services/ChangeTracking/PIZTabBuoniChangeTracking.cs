/*
 * Extends BaseChangeTracking with one int property, idTipoBuono, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabBuoniChangeTracking : BaseChangeTracking
    {
        public int idTipoBuono { get; set; }
    }
}
