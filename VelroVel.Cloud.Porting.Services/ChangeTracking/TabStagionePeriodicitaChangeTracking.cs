/*
 * Extends BaseChangeTracking with a single string property, Stagione_Periodicita, defaulting to
 * null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabStagionePeriodicitaChangeTracking : BaseChangeTracking
    {
        public string Stagione_Periodicita { get; set; }
    }
}
