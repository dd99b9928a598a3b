/*
 * Extends BaseChangeTracking with one int property, idComanda, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabMiniComandeChangeTracking : BaseChangeTracking
    {
        public int idComanda { get; set; }
    }
}
