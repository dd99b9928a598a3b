/*
 * Extends BaseChangeTracking with one string property, Codice, defaulting to null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabAliquoteIvaChangeTracking : BaseChangeTracking
    {
        public string Codice { get; set; }
    }
}
