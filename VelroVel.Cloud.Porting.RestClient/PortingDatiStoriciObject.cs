/*
 * Holds six settable string properties with no logic or validation, so any of them may be null or
 * empty.
 */
namespace VelroVel.Cloud.Porting.RestClient
{
    public class PortingDatiStoriciObject
    {
        public string TabellaDue { get; set; }
        public string ChiaveTabellaDue { get; set; }
        public string ChiaveMagazzinoDue { get; set; }
        public string TabellaTestata { get; set; }
        public string WhereIdCloud { get; set; }
        public string WhereDataCreaz { get; set; }
    }
}
