/*
 * Extends BaseChangeTracking with one int property, idPony, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabPonyChangeTracking : BaseChangeTracking
    {
        public int idPony { get; set; }
    }
}
