/*
 * Extends BaseChangeTracking with a single string property, ChiaveOpzione, defaulting to null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabOpzioniNonClonabiliChangeTracking : BaseChangeTracking
    {
        public string ChiaveOpzione { get; set; }
    }
}
