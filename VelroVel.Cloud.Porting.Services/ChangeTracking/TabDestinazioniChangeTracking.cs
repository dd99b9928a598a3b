/*
 * Extends BaseChangeTracking with a single int property, idDestinazione, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabDestinazioniChangeTracking : BaseChangeTracking
    {
        public int idDestinazione { get; set; }
    }
}
