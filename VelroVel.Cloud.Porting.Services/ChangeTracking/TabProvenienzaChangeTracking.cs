/*
 * Extends BaseChangeTracking with one int property, idProvenienza, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabProvenienzaChangeTracking : BaseChangeTracking
    {
        public int idProvenienza { get; set; }
    }
}
