/*
 * Extends BaseChangeTracking with one int property, idAbiCab, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabCabChangeTracking : BaseChangeTracking
    {
        public int idAbiCab { get; set; }
    }
}
