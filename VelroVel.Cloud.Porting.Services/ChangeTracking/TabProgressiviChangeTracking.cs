/*
 * Extends BaseChangeTracking with int AnnoProgressivo and two strings, Causale and Prefisso. The
 * strings default to null, and the class has no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabProgressiviChangeTracking : BaseChangeTracking
    {
        public int AnnoProgressivo { get; set; }
        public string Causale { get; set; }
        public string Prefisso { get; set; }
    }
}
