/*
 * Extends BaseChangeTracking with a single string property, ChiaveOpzione, defaulting to null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabOpzioniDescrizioneChangeTracking : BaseChangeTracking
    {
        public string ChiaveOpzione { get; set; }
    }
}
