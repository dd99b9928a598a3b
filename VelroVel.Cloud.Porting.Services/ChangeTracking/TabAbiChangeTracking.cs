/*
 * Extends BaseChangeTracking with one int property, idAbi, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabAbiChangeTracking : BaseChangeTracking
    {
        public int idAbi { get; set; }
    }
}
