/*
 * Extends BaseChangeTracking with a single int property, id, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabPagamentiScontriniBackOfficeChangeTracking : BaseChangeTracking
    {
        public int id { get; set; }
    }
}
