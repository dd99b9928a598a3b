/*
 * Extends BaseChangeTracking with one int property, idGruppo, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabGruppiMagazziniChangeTracking : BaseChangeTracking
    {
        public int idGruppo { get; set; }
    }
}
