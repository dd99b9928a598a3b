/*
 * Extends BaseChangeTracking with a single int property, IdDettaglio, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabDettaglioPrecontiChangeTracking : BaseChangeTracking
    {
        public int IdDettaglio { get; set; }
    }
}
