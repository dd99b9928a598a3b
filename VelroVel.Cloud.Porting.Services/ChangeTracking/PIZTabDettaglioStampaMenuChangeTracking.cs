/*
 * Extends BaseChangeTracking with a single int property, idDettaglio, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabDettaglioStampaMenuChangeTracking : BaseChangeTracking
    {
        public int idDettaglio { get; set; }
    }
}
